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
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("RequesterCredentials", Direction=System.Web.Services.Protocols.SoapHeaderDirection.InOut)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("AddFixedPriceItemResponse", Namespace="urn:ebay:apis:eBLBaseComponents")]
        public AddFixedPriceItemResponseType AddFixedPriceItem([System.Xml.Serialization.XmlElementAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")] AddFixedPriceItemRequestType AddFixedPriceItemRequest) {
            object[] results = this.Invoke("AddFixedPriceItem", new object[] {
                        AddFixedPriceItemRequest});
            return ((AddFixedPriceItemResponseType)(results[0]));
        }
        
        public void AddFixedPriceItemAsync(AddFixedPriceItemRequestType AddFixedPriceItemRequest) {
            this.AddFixedPriceItemAsync(AddFixedPriceItemRequest, null);
        }
        
        public void AddFixedPriceItemAsync(AddFixedPriceItemRequestType AddFixedPriceItemRequest, object userState) {
            if ((this.AddFixedPriceItemOperationCompleted == null)) {
                this.AddFixedPriceItemOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddFixedPriceItemOperationCompleted);
            }
            this.InvokeAsync("AddFixedPriceItem", new object[] {
                        AddFixedPriceItemRequest}, this.AddFixedPriceItemOperationCompleted, userState);
        }
        
        private void OnAddFixedPriceItemOperationCompleted(object arg) {
            if ((this.AddFixedPriceItemCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddFixedPriceItemCompleted(this, new AddFixedPriceItemCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("RequesterCredentials", Direction=System.Web.Services.Protocols.SoapHeaderDirection.InOut)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("AddItemResponse", Namespace="urn:ebay:apis:eBLBaseComponents")]
        public AddItemResponseType AddItem([System.Xml.Serialization.XmlElementAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")] AddItemRequestType AddItemRequest) {
            object[] results = this.Invoke("AddItem", new object[] {
                        AddItemRequest});
            return ((AddItemResponseType)(results[0]));
        }
        
        public void AddItemAsync(AddItemRequestType AddItemRequest) {
            this.AddItemAsync(AddItemRequest, null);
        }
        
        public void AddItemAsync(AddItemRequestType AddItemRequest, object userState) {
            if ((this.AddItemOperationCompleted == null)) {
                this.AddItemOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddItemOperationCompleted);
            }
            this.InvokeAsync("AddItem", new object[] {
                        AddItemRequest}, this.AddItemOperationCompleted, userState);
        }
        
        private void OnAddItemOperationCompleted(object arg) {
            if ((this.AddItemCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddItemCompleted(this, new AddItemCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("RequesterCredentials", Direction=System.Web.Services.Protocols.SoapHeaderDirection.InOut)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("AddOrderResponse", Namespace="urn:ebay:apis:eBLBaseComponents")]
        public AddOrderResponseType AddOrder([System.Xml.Serialization.XmlElementAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")] AddOrderRequestType AddOrderRequest) {
            object[] results = this.Invoke("AddOrder", new object[] {
                        AddOrderRequest});
            return ((AddOrderResponseType)(results[0]));
        }
        
        public void AddOrderAsync(AddOrderRequestType AddOrderRequest) {
            this.AddOrderAsync(AddOrderRequest, null);
        }
        
        public void AddOrderAsync(AddOrderRequestType AddOrderRequest, object userState) {
            if ((this.AddOrderOperationCompleted == null)) {
                this.AddOrderOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddOrderOperationCompleted);
            }
            this.InvokeAsync("AddOrder", new object[] {
                        AddOrderRequest}, this.AddOrderOperationCompleted, userState);
        }
        
        private void OnAddOrderOperationCompleted(object arg) {
            if ((this.AddOrderCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddOrderCompleted(this, new AddOrderCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("RequesterCredentials", Direction=System.Web.Services.Protocols.SoapHeaderDirection.InOut)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("AddToItemDescriptionResponse", Namespace="urn:ebay:apis:eBLBaseComponents")]
        public AddToItemDescriptionResponseType AddToItemDescription([System.Xml.Serialization.XmlElementAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")] AddToItemDescriptionRequestType AddToItemDescriptionRequest) {
            object[] results = this.Invoke("AddToItemDescription", new object[] {
                        AddToItemDescriptionRequest});
            return ((AddToItemDescriptionResponseType)(results[0]));
        }
        
        public void AddToItemDescriptionAsync(AddToItemDescriptionRequestType AddToItemDescriptionRequest) {
            this.AddToItemDescriptionAsync(AddToItemDescriptionRequest, null);
        }
        
        public void AddToItemDescriptionAsync(AddToItemDescriptionRequestType AddToItemDescriptionRequest, object userState) {
            if ((this.AddToItemDescriptionOperationCompleted == null)) {
                this.AddToItemDescriptionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddToItemDescriptionOperationCompleted);
            }
            this.InvokeAsync("AddToItemDescription", new object[] {
                        AddToItemDescriptionRequest}, this.AddToItemDescriptionOperationCompleted, userState);
        }
        
        private void OnAddToItemDescriptionOperationCompleted(object arg) {
            if ((this.AddToItemDescriptionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddToItemDescriptionCompleted(this, new AddToItemDescriptionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("RequesterCredentials", Direction=System.Web.Services.Protocols.SoapHeaderDirection.InOut)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("CompleteSaleResponse", Namespace="urn:ebay:apis:eBLBaseComponents")]
        public CompleteSaleResponseType CompleteSale([System.Xml.Serialization.XmlElementAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")] CompleteSaleRequestType CompleteSaleRequest) {
            object[] results = this.Invoke("CompleteSale", new object[] {
                        CompleteSaleRequest});
            return ((CompleteSaleResponseType)(results[0]));
        }
        
        public void CompleteSaleAsync(CompleteSaleRequestType CompleteSaleRequest) {
            this.CompleteSaleAsync(CompleteSaleRequest, null);
        }
        
        public void CompleteSaleAsync(CompleteSaleRequestType CompleteSaleRequest, object userState) {
            if ((this.CompleteSaleOperationCompleted == null)) {
                this.CompleteSaleOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCompleteSaleOperationCompleted);
            }
            this.InvokeAsync("CompleteSale", new object[] {
                        CompleteSaleRequest}, this.CompleteSaleOperationCompleted, userState);
        }
        
        private void OnCompleteSaleOperationCompleted(object arg) {
            if ((this.CompleteSaleCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CompleteSaleCompleted(this, new CompleteSaleCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("RequesterCredentials", Direction=System.Web.Services.Protocols.SoapHeaderDirection.InOut)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("EndItemResponse", Namespace="urn:ebay:apis:eBLBaseComponents")]
        public EndItemResponseType EndItem([System.Xml.Serialization.XmlElementAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")] EndItemRequestType EndItemRequest) {
            object[] results = this.Invoke("EndItem", new object[] {
                        EndItemRequest});
            return ((EndItemResponseType)(results[0]));
        }
        
        public void EndItemAsync(EndItemRequestType EndItemRequest) {
            this.EndItemAsync(EndItemRequest, null);
        }
        
        public void EndItemAsync(EndItemRequestType EndItemRequest, object userState) {
            if ((this.EndItemOperationCompleted == null)) {
                this.EndItemOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEndItemOperationCompleted);
            }
            this.InvokeAsync("EndItem", new object[] {
                        EndItemRequest}, this.EndItemOperationCompleted, userState);
        }
        
        private void OnEndItemOperationCompleted(object arg) {
            if ((this.EndItemCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.EndItemCompleted(this, new EndItemCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("RequesterCredentials", Direction=System.Web.Services.Protocols.SoapHeaderDirection.InOut)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("FetchTokenResponse", Namespace="urn:ebay:apis:eBLBaseComponents")]
        public FetchTokenResponseType FetchToken([System.Xml.Serialization.XmlElementAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")] FetchTokenRequestType FetchTokenRequest) {
            object[] results = this.Invoke("FetchToken", new object[] {
                        FetchTokenRequest});
            return ((FetchTokenResponseType)(results[0]));
        }
        
        public void FetchTokenAsync(FetchTokenRequestType FetchTokenRequest) {
            this.FetchTokenAsync(FetchTokenRequest, null);
        }
        
        public void FetchTokenAsync(FetchTokenRequestType FetchTokenRequest, object userState) {
            if ((this.FetchTokenOperationCompleted == null)) {
                this.FetchTokenOperationCompleted = new System.Threading.SendOrPostCallback(this.OnFetchTokenOperationCompleted);
            }
            this.InvokeAsync("FetchToken", new object[] {
                        FetchTokenRequest}, this.FetchTokenOperationCompleted, userState);
        }
        
        private void OnFetchTokenOperationCompleted(object arg) {
            if ((this.FetchTokenCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.FetchTokenCompleted(this, new FetchTokenCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("RequesterCredentials", Direction=System.Web.Services.Protocols.SoapHeaderDirection.InOut)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetAccountResponse", Namespace="urn:ebay:apis:eBLBaseComponents")]
        public GetAccountResponseType GetAccount([System.Xml.Serialization.XmlElementAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")] GetAccountRequestType GetAccountRequest) {
            object[] results = this.Invoke("GetAccount", new object[] {
                        GetAccountRequest});
            return ((GetAccountResponseType)(results[0]));
        }
        
        public void GetAccountAsync(GetAccountRequestType GetAccountRequest) {
            this.GetAccountAsync(GetAccountRequest, null);
        }
        
        public void GetAccountAsync(GetAccountRequestType GetAccountRequest, object userState) {
            if ((this.GetAccountOperationCompleted == null)) {
                this.GetAccountOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAccountOperationCompleted);
            }
            this.InvokeAsync("GetAccount", new object[] {
                        GetAccountRequest}, this.GetAccountOperationCompleted, userState);
        }
        
        private void OnGetAccountOperationCompleted(object arg) {
            if ((this.GetAccountCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetAccountCompleted(this, new GetAccountCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("RequesterCredentials", Direction=System.Web.Services.Protocols.SoapHeaderDirection.InOut)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetAllBiddersResponse", Namespace="urn:ebay:apis:eBLBaseComponents")]
        public GetAllBiddersResponseType GetAllBidders([System.Xml.Serialization.XmlElementAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")] GetAllBiddersRequestType GetAllBiddersRequest) {
            object[] results = this.Invoke("GetAllBidders", new object[] {
                        GetAllBiddersRequest});
            return ((GetAllBiddersResponseType)(results[0]));
        }
        
        public void GetAllBiddersAsync(GetAllBiddersRequestType GetAllBiddersRequest) {
            this.GetAllBiddersAsync(GetAllBiddersRequest, null);
        }
        
        public void GetAllBiddersAsync(GetAllBiddersRequestType GetAllBiddersRequest, object userState) {
            if ((this.GetAllBiddersOperationCompleted == null)) {
                this.GetAllBiddersOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAllBiddersOperationCompleted);
            }
            this.InvokeAsync("GetAllBidders", new object[] {
                        GetAllBiddersRequest}, this.GetAllBiddersOperationCompleted, userState);
        }
        
        private void OnGetAllBiddersOperationCompleted(object arg) {
            if ((this.GetAllBiddersCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetAllBiddersCompleted(this, new GetAllBiddersCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("RequesterCredentials", Direction=System.Web.Services.Protocols.SoapHeaderDirection.InOut)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetApiAccessRulesResponse", Namespace="urn:ebay:apis:eBLBaseComponents")]
        public GetApiAccessRulesResponseType GetApiAccessRules([System.Xml.Serialization.XmlElementAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")] GetApiAccessRulesRequestType GetApiAccessRulesRequest) {
            object[] results = this.Invoke("GetApiAccessRules", new object[] {
                        GetApiAccessRulesRequest});
            return ((GetApiAccessRulesResponseType)(results[0]));
        }
        
        public void GetApiAccessRulesAsync(GetApiAccessRulesRequestType GetApiAccessRulesRequest) {
            this.GetApiAccessRulesAsync(GetApiAccessRulesRequest, null);
        }
        
        public void GetApiAccessRulesAsync(GetApiAccessRulesRequestType GetApiAccessRulesRequest, object userState) {
            if ((this.GetApiAccessRulesOperationCompleted == null)) {
                this.GetApiAccessRulesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetApiAccessRulesOperationCompleted);
            }
            this.InvokeAsync("GetApiAccessRules", new object[] {
                        GetApiAccessRulesRequest}, this.GetApiAccessRulesOperationCompleted, userState);
        }
        
        private void OnGetApiAccessRulesOperationCompleted(object arg) {
            if ((this.GetApiAccessRulesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetApiAccessRulesCompleted(this, new GetApiAccessRulesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("RequesterCredentials", Direction=System.Web.Services.Protocols.SoapHeaderDirection.InOut)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetBestOffersResponse", Namespace="urn:ebay:apis:eBLBaseComponents")]
        public GetBestOffersResponseType GetBestOffers([System.Xml.Serialization.XmlElementAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")] GetBestOffersRequestType GetBestOffersRequest) {
            object[] results = this.Invoke("GetBestOffers", new object[] {
                        GetBestOffersRequest});
            return ((GetBestOffersResponseType)(results[0]));
        }
        
        public void GetBestOffersAsync(GetBestOffersRequestType GetBestOffersRequest) {
            this.GetBestOffersAsync(GetBestOffersRequest, null);
        }
        
        public void GetBestOffersAsync(GetBestOffersRequestType GetBestOffersRequest, object userState) {
            if ((this.GetBestOffersOperationCompleted == null)) {
                this.GetBestOffersOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetBestOffersOperationCompleted);
            }
            this.InvokeAsync("GetBestOffers", new object[] {
                        GetBestOffersRequest}, this.GetBestOffersOperationCompleted, userState);
        }
        
        private void OnGetBestOffersOperationCompleted(object arg) {
            if ((this.GetBestOffersCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetBestOffersCompleted(this, new GetBestOffersCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("RequesterCredentials", Direction=System.Web.Services.Protocols.SoapHeaderDirection.InOut)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetCategoriesResponse", Namespace="urn:ebay:apis:eBLBaseComponents")]
        public GetCategoriesResponseType GetCategories([System.Xml.Serialization.XmlElementAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")] GetCategoriesRequestType GetCategoriesRequest) {
            object[] results = this.Invoke("GetCategories", new object[] {
                        GetCategoriesRequest});
            return ((GetCategoriesResponseType)(results[0]));
        }
        
        public void GetCategoriesAsync(GetCategoriesRequestType GetCategoriesRequest) {
            this.GetCategoriesAsync(GetCategoriesRequest, null);
        }
        
        public void GetCategoriesAsync(GetCategoriesRequestType GetCategoriesRequest, object userState) {
            if ((this.GetCategoriesOperationCompleted == null)) {
                this.GetCategoriesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCategoriesOperationCompleted);
            }
            this.InvokeAsync("GetCategories", new object[] {
                        GetCategoriesRequest}, this.GetCategoriesOperationCompleted, userState);
        }
        
        private void OnGetCategoriesOperationCompleted(object arg) {
            if ((this.GetCategoriesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetCategoriesCompleted(this, new GetCategoriesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("RequesterCredentials", Direction=System.Web.Services.Protocols.SoapHeaderDirection.InOut)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetCategoryFeaturesResponse", Namespace="urn:ebay:apis:eBLBaseComponents")]
        public GetCategoryFeaturesResponseType GetCategoryFeatures([System.Xml.Serialization.XmlElementAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")] GetCategoryFeaturesRequestType GetCategoryFeaturesRequest) {
            object[] results = this.Invoke("GetCategoryFeatures", new object[] {
                        GetCategoryFeaturesRequest});
            return ((GetCategoryFeaturesResponseType)(results[0]));
        }
        
        public void GetCategoryFeaturesAsync(GetCategoryFeaturesRequestType GetCategoryFeaturesRequest) {
            this.GetCategoryFeaturesAsync(GetCategoryFeaturesRequest, null);
        }
        
        public void GetCategoryFeaturesAsync(GetCategoryFeaturesRequestType GetCategoryFeaturesRequest, object userState) {
            if ((this.GetCategoryFeaturesOperationCompleted == null)) {
                this.GetCategoryFeaturesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCategoryFeaturesOperationCompleted);
            }
            this.InvokeAsync("GetCategoryFeatures", new object[] {
                        GetCategoryFeaturesRequest}, this.GetCategoryFeaturesOperationCompleted, userState);
        }
        
        private void OnGetCategoryFeaturesOperationCompleted(object arg) {
            if ((this.GetCategoryFeaturesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetCategoryFeaturesCompleted(this, new GetCategoryFeaturesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("RequesterCredentials", Direction=System.Web.Services.Protocols.SoapHeaderDirection.InOut)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetCategoryMappingsResponse", Namespace="urn:ebay:apis:eBLBaseComponents")]
        public GetCategoryMappingsResponseType GetCategoryMappings([System.Xml.Serialization.XmlElementAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")] GetCategoryMappingsRequestType GetCategoryMappingsRequest) {
            object[] results = this.Invoke("GetCategoryMappings", new object[] {
                        GetCategoryMappingsRequest});
            return ((GetCategoryMappingsResponseType)(results[0]));
        }
        
        public void GetCategoryMappingsAsync(GetCategoryMappingsRequestType GetCategoryMappingsRequest) {
            this.GetCategoryMappingsAsync(GetCategoryMappingsRequest, null);
        }
        
        public void GetCategoryMappingsAsync(GetCategoryMappingsRequestType GetCategoryMappingsRequest, object userState) {
            if ((this.GetCategoryMappingsOperationCompleted == null)) {
                this.GetCategoryMappingsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCategoryMappingsOperationCompleted);
            }
            this.InvokeAsync("GetCategoryMappings", new object[] {
                        GetCategoryMappingsRequest}, this.GetCategoryMappingsOperationCompleted, userState);
        }
        
        private void OnGetCategoryMappingsOperationCompleted(object arg) {
            if ((this.GetCategoryMappingsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetCategoryMappingsCompleted(this, new GetCategoryMappingsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("RequesterCredentials", Direction=System.Web.Services.Protocols.SoapHeaderDirection.InOut)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetCategorySpecificsResponse", Namespace="urn:ebay:apis:eBLBaseComponents")]
        public GetCategorySpecificsResponseType GetCategorySpecifics([System.Xml.Serialization.XmlElementAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")] GetCategorySpecificsRequestType GetCategorySpecificsRequest) {
            object[] results = this.Invoke("GetCategorySpecifics", new object[] {
                        GetCategorySpecificsRequest});
            return ((GetCategorySpecificsResponseType)(results[0]));
        }
        
        public void GetCategorySpecificsAsync(GetCategorySpecificsRequestType GetCategorySpecificsRequest) {
            this.GetCategorySpecificsAsync(GetCategorySpecificsRequest, null);
        }
        
        public void GetCategorySpecificsAsync(GetCategorySpecificsRequestType GetCategorySpecificsRequest, object userState) {
            if ((this.GetCategorySpecificsOperationCompleted == null)) {
                this.GetCategorySpecificsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCategorySpecificsOperationCompleted);
            }
            this.InvokeAsync("GetCategorySpecifics", new object[] {
                        GetCategorySpecificsRequest}, this.GetCategorySpecificsOperationCompleted, userState);
        }
        
        private void OnGetCategorySpecificsOperationCompleted(object arg) {
            if ((this.GetCategorySpecificsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetCategorySpecificsCompleted(this, new GetCategorySpecificsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("RequesterCredentials", Direction=System.Web.Services.Protocols.SoapHeaderDirection.InOut)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetCharitiesResponse", Namespace="urn:ebay:apis:eBLBaseComponents")]
        public GetCharitiesResponseType GetCharities([System.Xml.Serialization.XmlElementAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")] GetCharitiesRequestType GetCharitiesRequest) {
            object[] results = this.Invoke("GetCharities", new object[] {
                        GetCharitiesRequest});
            return ((GetCharitiesResponseType)(results[0]));
        }
        
        public void GetCharitiesAsync(GetCharitiesRequestType GetCharitiesRequest) {
            this.GetCharitiesAsync(GetCharitiesRequest, null);
        }
        
        public void GetCharitiesAsync(GetCharitiesRequestType GetCharitiesRequest, object userState) {
            if ((this.GetCharitiesOperationCompleted == null)) {
                this.GetCharitiesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCharitiesOperationCompleted);
            }
            this.InvokeAsync("GetCharities", new object[] {
                        GetCharitiesRequest}, this.GetCharitiesOperationCompleted, userState);
        }
        
        private void OnGetCharitiesOperationCompleted(object arg) {
            if ((this.GetCharitiesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetCharitiesCompleted(this, new GetCharitiesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("RequesterCredentials", Direction=System.Web.Services.Protocols.SoapHeaderDirection.InOut)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetDescriptionTemplatesResponse", Namespace="urn:ebay:apis:eBLBaseComponents")]
        public GetDescriptionTemplatesResponseType GetDescriptionTemplates([System.Xml.Serialization.XmlElementAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")] GetDescriptionTemplatesRequestType GetDescriptionTemplatesRequest) {
            object[] results = this.Invoke("GetDescriptionTemplates", new object[] {
                        GetDescriptionTemplatesRequest});
            return ((GetDescriptionTemplatesResponseType)(results[0]));
        }
        
        public void GetDescriptionTemplatesAsync(GetDescriptionTemplatesRequestType GetDescriptionTemplatesRequest) {
            this.GetDescriptionTemplatesAsync(GetDescriptionTemplatesRequest, null);
        }
        
        public void GetDescriptionTemplatesAsync(GetDescriptionTemplatesRequestType GetDescriptionTemplatesRequest, object userState) {
            if ((this.GetDescriptionTemplatesOperationCompleted == null)) {
                this.GetDescriptionTemplatesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDescriptionTemplatesOperationCompleted);
            }
            this.InvokeAsync("GetDescriptionTemplates", new object[] {
                        GetDescriptionTemplatesRequest}, this.GetDescriptionTemplatesOperationCompleted, userState);
        }
        
        private void OnGetDescriptionTemplatesOperationCompleted(object arg) {
            if ((this.GetDescriptionTemplatesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetDescriptionTemplatesCompleted(this, new GetDescriptionTemplatesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("RequesterCredentials", Direction=System.Web.Services.Protocols.SoapHeaderDirection.InOut)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetDisputeResponse", Namespace="urn:ebay:apis:eBLBaseComponents")]
        public GetDisputeResponseType GetDispute([System.Xml.Serialization.XmlElementAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")] GetDisputeRequestType GetDisputeRequest) {
            object[] results = this.Invoke("GetDispute", new object[] {
                        GetDisputeRequest});
            return ((GetDisputeResponseType)(results[0]));
        }
        
        public void GetDisputeAsync(GetDisputeRequestType GetDisputeRequest) {
            this.GetDisputeAsync(GetDisputeRequest, null);
        }
        
        public void GetDisputeAsync(GetDisputeRequestType GetDisputeRequest, object userState) {
            if ((this.GetDisputeOperationCompleted == null)) {
                this.GetDisputeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDisputeOperationCompleted);
            }
            this.InvokeAsync("GetDispute", new object[] {
                        GetDisputeRequest}, this.GetDisputeOperationCompleted, userState);
        }
        
        private void OnGetDisputeOperationCompleted(object arg) {
            if ((this.GetDisputeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetDisputeCompleted(this, new GetDisputeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("RequesterCredentials", Direction=System.Web.Services.Protocols.SoapHeaderDirection.InOut)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetFeedbackResponse", Namespace="urn:ebay:apis:eBLBaseComponents")]
        public GetFeedbackResponseType GetFeedback([System.Xml.Serialization.XmlElementAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")] GetFeedbackRequestType GetFeedbackRequest) {
            object[] results = this.Invoke("GetFeedback", new object[] {
                        GetFeedbackRequest});
            return ((GetFeedbackResponseType)(results[0]));
        }
        
        public void GetFeedbackAsync(GetFeedbackRequestType GetFeedbackRequest) {
            this.GetFeedbackAsync(GetFeedbackRequest, null);
        }
        
        public void GetFeedbackAsync(GetFeedbackRequestType GetFeedbackRequest, object userState) {
            if ((this.GetFeedbackOperationCompleted == null)) {
                this.GetFeedbackOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetFeedbackOperationCompleted);
            }
            this.InvokeAsync("GetFeedback", new object[] {
                        GetFeedbackRequest}, this.GetFeedbackOperationCompleted, userState);
        }
        
        private void OnGetFeedbackOperationCompleted(object arg) {
            if ((this.GetFeedbackCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetFeedbackCompleted(this, new GetFeedbackCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("RequesterCredentials", Direction=System.Web.Services.Protocols.SoapHeaderDirection.InOut)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetItemResponse", Namespace="urn:ebay:apis:eBLBaseComponents")]
        public GetItemResponseType GetItem([System.Xml.Serialization.XmlElementAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")] GetItemRequestType GetItemRequest) {
            object[] results = this.Invoke("GetItem", new object[] {
                        GetItemRequest});
            return ((GetItemResponseType)(results[0]));
        }
        
        public void GetItemAsync(GetItemRequestType GetItemRequest) {
            this.GetItemAsync(GetItemRequest, null);
        }
        
        public void GetItemAsync(GetItemRequestType GetItemRequest, object userState) {
            if ((this.GetItemOperationCompleted == null)) {
                this.GetItemOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetItemOperationCompleted);
            }
            this.InvokeAsync("GetItem", new object[] {
                        GetItemRequest}, this.GetItemOperationCompleted, userState);
        }
        
        private void OnGetItemOperationCompleted(object arg) {
            if ((this.GetItemCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetItemCompleted(this, new GetItemCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("RequesterCredentials", Direction=System.Web.Services.Protocols.SoapHeaderDirection.InOut)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetItemTransactionsResponse", Namespace="urn:ebay:apis:eBLBaseComponents")]
        public GetItemTransactionsResponseType GetItemTransactions([System.Xml.Serialization.XmlElementAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")] GetItemTransactionsRequestType GetItemTransactionsRequest) {
            object[] results = this.Invoke("GetItemTransactions", new object[] {
                        GetItemTransactionsRequest});
            return ((GetItemTransactionsResponseType)(results[0]));
        }
        
        public void GetItemTransactionsAsync(GetItemTransactionsRequestType GetItemTransactionsRequest) {
            this.GetItemTransactionsAsync(GetItemTransactionsRequest, null);
        }
        
        public void GetItemTransactionsAsync(GetItemTransactionsRequestType GetItemTransactionsRequest, object userState) {
            if ((this.GetItemTransactionsOperationCompleted == null)) {
                this.GetItemTransactionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetItemTransactionsOperationCompleted);
            }
            this.InvokeAsync("GetItemTransactions", new object[] {
                        GetItemTransactionsRequest}, this.GetItemTransactionsOperationCompleted, userState);
        }
        
        private void OnGetItemTransactionsOperationCompleted(object arg) {
            if ((this.GetItemTransactionsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetItemTransactionsCompleted(this, new GetItemTransactionsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("RequesterCredentials", Direction=System.Web.Services.Protocols.SoapHeaderDirection.InOut)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetMyMessagesResponse", Namespace="urn:ebay:apis:eBLBaseComponents")]
        public GetMyMessagesResponseType GetMyMessages([System.Xml.Serialization.XmlElementAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")] GetMyMessagesRequestType GetMyMessagesRequest) {
            object[] results = this.Invoke("GetMyMessages", new object[] {
                        GetMyMessagesRequest});
            return ((GetMyMessagesResponseType)(results[0]));
        }
        
        public void GetMyMessagesAsync(GetMyMessagesRequestType GetMyMessagesRequest) {
            this.GetMyMessagesAsync(GetMyMessagesRequest, null);
        }
        
        public void GetMyMessagesAsync(GetMyMessagesRequestType GetMyMessagesRequest, object userState) {
            if ((this.GetMyMessagesOperationCompleted == null)) {
                this.GetMyMessagesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetMyMessagesOperationCompleted);
            }
            this.InvokeAsync("GetMyMessages", new object[] {
                        GetMyMessagesRequest}, this.GetMyMessagesOperationCompleted, userState);
        }
        
        private void OnGetMyMessagesOperationCompleted(object arg) {
            if ((this.GetMyMessagesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetMyMessagesCompleted(this, new GetMyMessagesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("RequesterCredentials", Direction=System.Web.Services.Protocols.SoapHeaderDirection.InOut)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetMyeBaySellingResponse", Namespace="urn:ebay:apis:eBLBaseComponents")]
        public GetMyeBaySellingResponseType GetMyeBaySelling([System.Xml.Serialization.XmlElementAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")] GetMyeBaySellingRequestType GetMyeBaySellingRequest) {
            object[] results = this.Invoke("GetMyeBaySelling", new object[] {
                        GetMyeBaySellingRequest});
            return ((GetMyeBaySellingResponseType)(results[0]));
        }
        
        public void GetMyeBaySellingAsync(GetMyeBaySellingRequestType GetMyeBaySellingRequest) {
            this.GetMyeBaySellingAsync(GetMyeBaySellingRequest, null);
        }
        
        public void GetMyeBaySellingAsync(GetMyeBaySellingRequestType GetMyeBaySellingRequest, object userState) {
            if ((this.GetMyeBaySellingOperationCompleted == null)) {
                this.GetMyeBaySellingOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetMyeBaySellingOperationCompleted);
            }
            this.InvokeAsync("GetMyeBaySelling", new object[] {
                        GetMyeBaySellingRequest}, this.GetMyeBaySellingOperationCompleted, userState);
        }
        
        private void OnGetMyeBaySellingOperationCompleted(object arg) {
            if ((this.GetMyeBaySellingCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetMyeBaySellingCompleted(this, new GetMyeBaySellingCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("RequesterCredentials", Direction=System.Web.Services.Protocols.SoapHeaderDirection.InOut)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetOrderTransactionsResponse", Namespace="urn:ebay:apis:eBLBaseComponents")]
        public GetOrderTransactionsResponseType GetOrderTransactions([System.Xml.Serialization.XmlElementAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")] GetOrderTransactionsRequestType GetOrderTransactionsRequest) {
            object[] results = this.Invoke("GetOrderTransactions", new object[] {
                        GetOrderTransactionsRequest});
            return ((GetOrderTransactionsResponseType)(results[0]));
        }
        
        public void GetOrderTransactionsAsync(GetOrderTransactionsRequestType GetOrderTransactionsRequest) {
            this.GetOrderTransactionsAsync(GetOrderTransactionsRequest, null);
        }
        
        public void GetOrderTransactionsAsync(GetOrderTransactionsRequestType GetOrderTransactionsRequest, object userState) {
            if ((this.GetOrderTransactionsOperationCompleted == null)) {
                this.GetOrderTransactionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetOrderTransactionsOperationCompleted);
            }
            this.InvokeAsync("GetOrderTransactions", new object[] {
                        GetOrderTransactionsRequest}, this.GetOrderTransactionsOperationCompleted, userState);
        }
        
        private void OnGetOrderTransactionsOperationCompleted(object arg) {
            if ((this.GetOrderTransactionsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetOrderTransactionsCompleted(this, new GetOrderTransactionsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("RequesterCredentials", Direction=System.Web.Services.Protocols.SoapHeaderDirection.InOut)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetOrdersResponse", Namespace="urn:ebay:apis:eBLBaseComponents")]
        public GetOrdersResponseType GetOrders([System.Xml.Serialization.XmlElementAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")] GetOrdersRequestType GetOrdersRequest) {
            object[] results = this.Invoke("GetOrders", new object[] {
                        GetOrdersRequest});
            return ((GetOrdersResponseType)(results[0]));
        }
        
        public void GetOrdersAsync(GetOrdersRequestType GetOrdersRequest) {
            this.GetOrdersAsync(GetOrdersRequest, null);
        }
        
        public void GetOrdersAsync(GetOrdersRequestType GetOrdersRequest, object userState) {
            if ((this.GetOrdersOperationCompleted == null)) {
                this.GetOrdersOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetOrdersOperationCompleted);
            }
            this.InvokeAsync("GetOrders", new object[] {
                        GetOrdersRequest}, this.GetOrdersOperationCompleted, userState);
        }
        
        private void OnGetOrdersOperationCompleted(object arg) {
            if ((this.GetOrdersCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetOrdersCompleted(this, new GetOrdersCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("RequesterCredentials", Direction=System.Web.Services.Protocols.SoapHeaderDirection.InOut)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetPromotionalSaleDetailsResponse", Namespace="urn:ebay:apis:eBLBaseComponents")]
        public GetPromotionalSaleDetailsResponseType GetPromotionalSaleDetails([System.Xml.Serialization.XmlElementAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")] GetPromotionalSaleDetailsRequestType GetPromotionalSaleDetailsRequest) {
            object[] results = this.Invoke("GetPromotionalSaleDetails", new object[] {
                        GetPromotionalSaleDetailsRequest});
            return ((GetPromotionalSaleDetailsResponseType)(results[0]));
        }
        
        public void GetPromotionalSaleDetailsAsync(GetPromotionalSaleDetailsRequestType GetPromotionalSaleDetailsRequest) {
            this.GetPromotionalSaleDetailsAsync(GetPromotionalSaleDetailsRequest, null);
        }
        
        public void GetPromotionalSaleDetailsAsync(GetPromotionalSaleDetailsRequestType GetPromotionalSaleDetailsRequest, object userState) {
            if ((this.GetPromotionalSaleDetailsOperationCompleted == null)) {
                this.GetPromotionalSaleDetailsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetPromotionalSaleDetailsOperationCompleted);
            }
            this.InvokeAsync("GetPromotionalSaleDetails", new object[] {
                        GetPromotionalSaleDetailsRequest}, this.GetPromotionalSaleDetailsOperationCompleted, userState);
        }
        
        private void OnGetPromotionalSaleDetailsOperationCompleted(object arg) {
            if ((this.GetPromotionalSaleDetailsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetPromotionalSaleDetailsCompleted(this, new GetPromotionalSaleDetailsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("RequesterCredentials", Direction=System.Web.Services.Protocols.SoapHeaderDirection.InOut)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetSellerEventsResponse", Namespace="urn:ebay:apis:eBLBaseComponents")]
        public GetSellerEventsResponseType GetSellerEvents([System.Xml.Serialization.XmlElementAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")] GetSellerEventsRequestType GetSellerEventsRequest) {
            object[] results = this.Invoke("GetSellerEvents", new object[] {
                        GetSellerEventsRequest});
            return ((GetSellerEventsResponseType)(results[0]));
        }
        
        public void GetSellerEventsAsync(GetSellerEventsRequestType GetSellerEventsRequest) {
            this.GetSellerEventsAsync(GetSellerEventsRequest, null);
        }
        
        public void GetSellerEventsAsync(GetSellerEventsRequestType GetSellerEventsRequest, object userState) {
            if ((this.GetSellerEventsOperationCompleted == null)) {
                this.GetSellerEventsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSellerEventsOperationCompleted);
            }
            this.InvokeAsync("GetSellerEvents", new object[] {
                        GetSellerEventsRequest}, this.GetSellerEventsOperationCompleted, userState);
        }
        
        private void OnGetSellerEventsOperationCompleted(object arg) {
            if ((this.GetSellerEventsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetSellerEventsCompleted(this, new GetSellerEventsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("RequesterCredentials", Direction=System.Web.Services.Protocols.SoapHeaderDirection.InOut)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetSellerListResponse", Namespace="urn:ebay:apis:eBLBaseComponents")]
        public GetSellerListResponseType GetSellerList([System.Xml.Serialization.XmlElementAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")] GetSellerListRequestType GetSellerListRequest) {
            object[] results = this.Invoke("GetSellerList", new object[] {
                        GetSellerListRequest});
            return ((GetSellerListResponseType)(results[0]));
        }
        
        public void GetSellerListAsync(GetSellerListRequestType GetSellerListRequest) {
            this.GetSellerListAsync(GetSellerListRequest, null);
        }
        
        public void GetSellerListAsync(GetSellerListRequestType GetSellerListRequest, object userState) {
            if ((this.GetSellerListOperationCompleted == null)) {
                this.GetSellerListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSellerListOperationCompleted);
            }
            this.InvokeAsync("GetSellerList", new object[] {
                        GetSellerListRequest}, this.GetSellerListOperationCompleted, userState);
        }
        
        private void OnGetSellerListOperationCompleted(object arg) {
            if ((this.GetSellerListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetSellerListCompleted(this, new GetSellerListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("RequesterCredentials", Direction=System.Web.Services.Protocols.SoapHeaderDirection.InOut)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetSellerTransactionsResponse", Namespace="urn:ebay:apis:eBLBaseComponents")]
        public GetSellerTransactionsResponseType GetSellerTransactions([System.Xml.Serialization.XmlElementAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")] GetSellerTransactionsRequestType GetSellerTransactionsRequest) {
            object[] results = this.Invoke("GetSellerTransactions", new object[] {
                        GetSellerTransactionsRequest});
            return ((GetSellerTransactionsResponseType)(results[0]));
        }
        
        public void GetSellerTransactionsAsync(GetSellerTransactionsRequestType GetSellerTransactionsRequest) {
            this.GetSellerTransactionsAsync(GetSellerTransactionsRequest, null);
        }
        
        public void GetSellerTransactionsAsync(GetSellerTransactionsRequestType GetSellerTransactionsRequest, object userState) {
            if ((this.GetSellerTransactionsOperationCompleted == null)) {
                this.GetSellerTransactionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSellerTransactionsOperationCompleted);
            }
            this.InvokeAsync("GetSellerTransactions", new object[] {
                        GetSellerTransactionsRequest}, this.GetSellerTransactionsOperationCompleted, userState);
        }
        
        private void OnGetSellerTransactionsOperationCompleted(object arg) {
            if ((this.GetSellerTransactionsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetSellerTransactionsCompleted(this, new GetSellerTransactionsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("RequesterCredentials", Direction=System.Web.Services.Protocols.SoapHeaderDirection.InOut)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetSessionIDResponse", Namespace="urn:ebay:apis:eBLBaseComponents")]
        public GetSessionIDResponseType GetSessionID([System.Xml.Serialization.XmlElementAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")] GetSessionIDRequestType GetSessionIDRequest) {
            object[] results = this.Invoke("GetSessionID", new object[] {
                        GetSessionIDRequest});
            return ((GetSessionIDResponseType)(results[0]));
        }
        
        public void GetSessionIDAsync(GetSessionIDRequestType GetSessionIDRequest) {
            this.GetSessionIDAsync(GetSessionIDRequest, null);
        }
        
        public void GetSessionIDAsync(GetSessionIDRequestType GetSessionIDRequest, object userState) {
            if ((this.GetSessionIDOperationCompleted == null)) {
                this.GetSessionIDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSessionIDOperationCompleted);
            }
            this.InvokeAsync("GetSessionID", new object[] {
                        GetSessionIDRequest}, this.GetSessionIDOperationCompleted, userState);
        }
        
        private void OnGetSessionIDOperationCompleted(object arg) {
            if ((this.GetSessionIDCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetSessionIDCompleted(this, new GetSessionIDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("RequesterCredentials", Direction=System.Web.Services.Protocols.SoapHeaderDirection.InOut)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetShippingDiscountProfilesResponse", Namespace="urn:ebay:apis:eBLBaseComponents")]
        public GetShippingDiscountProfilesResponseType GetShippingDiscountProfiles([System.Xml.Serialization.XmlElementAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")] GetShippingDiscountProfilesRequestType GetShippingDiscountProfilesRequest) {
            object[] results = this.Invoke("GetShippingDiscountProfiles", new object[] {
                        GetShippingDiscountProfilesRequest});
            return ((GetShippingDiscountProfilesResponseType)(results[0]));
        }
        
        public void GetShippingDiscountProfilesAsync(GetShippingDiscountProfilesRequestType GetShippingDiscountProfilesRequest) {
            this.GetShippingDiscountProfilesAsync(GetShippingDiscountProfilesRequest, null);
        }
        
        public void GetShippingDiscountProfilesAsync(GetShippingDiscountProfilesRequestType GetShippingDiscountProfilesRequest, object userState) {
            if ((this.GetShippingDiscountProfilesOperationCompleted == null)) {
                this.GetShippingDiscountProfilesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetShippingDiscountProfilesOperationCompleted);
            }
            this.InvokeAsync("GetShippingDiscountProfiles", new object[] {
                        GetShippingDiscountProfilesRequest}, this.GetShippingDiscountProfilesOperationCompleted, userState);
        }
        
        private void OnGetShippingDiscountProfilesOperationCompleted(object arg) {
            if ((this.GetShippingDiscountProfilesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetShippingDiscountProfilesCompleted(this, new GetShippingDiscountProfilesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("RequesterCredentials", Direction=System.Web.Services.Protocols.SoapHeaderDirection.InOut)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetStoreResponse", Namespace="urn:ebay:apis:eBLBaseComponents")]
        public GetStoreResponseType GetStore([System.Xml.Serialization.XmlElementAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")] GetStoreRequestType GetStoreRequest) {
            object[] results = this.Invoke("GetStore", new object[] {
                        GetStoreRequest});
            return ((GetStoreResponseType)(results[0]));
        }
        
        public void GetStoreAsync(GetStoreRequestType GetStoreRequest) {
            this.GetStoreAsync(GetStoreRequest, null);
        }
        
        public void GetStoreAsync(GetStoreRequestType GetStoreRequest, object userState) {
            if ((this.GetStoreOperationCompleted == null)) {
                this.GetStoreOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetStoreOperationCompleted);
            }
            this.InvokeAsync("GetStore", new object[] {
                        GetStoreRequest}, this.GetStoreOperationCompleted, userState);
        }
        
        private void OnGetStoreOperationCompleted(object arg) {
            if ((this.GetStoreCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetStoreCompleted(this, new GetStoreCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("RequesterCredentials", Direction=System.Web.Services.Protocols.SoapHeaderDirection.InOut)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetSuggestedCategoriesResponse", Namespace="urn:ebay:apis:eBLBaseComponents")]
        public GetSuggestedCategoriesResponseType GetSuggestedCategories([System.Xml.Serialization.XmlElementAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")] GetSuggestedCategoriesRequestType GetSuggestedCategoriesRequest) {
            object[] results = this.Invoke("GetSuggestedCategories", new object[] {
                        GetSuggestedCategoriesRequest});
            return ((GetSuggestedCategoriesResponseType)(results[0]));
        }
        
        public void GetSuggestedCategoriesAsync(GetSuggestedCategoriesRequestType GetSuggestedCategoriesRequest) {
            this.GetSuggestedCategoriesAsync(GetSuggestedCategoriesRequest, null);
        }
        
        public void GetSuggestedCategoriesAsync(GetSuggestedCategoriesRequestType GetSuggestedCategoriesRequest, object userState) {
            if ((this.GetSuggestedCategoriesOperationCompleted == null)) {
                this.GetSuggestedCategoriesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSuggestedCategoriesOperationCompleted);
            }
            this.InvokeAsync("GetSuggestedCategories", new object[] {
                        GetSuggestedCategoriesRequest}, this.GetSuggestedCategoriesOperationCompleted, userState);
        }
        
        private void OnGetSuggestedCategoriesOperationCompleted(object arg) {
            if ((this.GetSuggestedCategoriesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetSuggestedCategoriesCompleted(this, new GetSuggestedCategoriesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("RequesterCredentials", Direction=System.Web.Services.Protocols.SoapHeaderDirection.InOut)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetUserResponse", Namespace="urn:ebay:apis:eBLBaseComponents")]
        public GetUserResponseType GetUser([System.Xml.Serialization.XmlElementAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")] GetUserRequestType GetUserRequest) {
            object[] results = this.Invoke("GetUser", new object[] {
                        GetUserRequest});
            return ((GetUserResponseType)(results[0]));
        }
        
        public void GetUserAsync(GetUserRequestType GetUserRequest) {
            this.GetUserAsync(GetUserRequest, null);
        }
        
        public void GetUserAsync(GetUserRequestType GetUserRequest, object userState) {
            if ((this.GetUserOperationCompleted == null)) {
                this.GetUserOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetUserOperationCompleted);
            }
            this.InvokeAsync("GetUser", new object[] {
                        GetUserRequest}, this.GetUserOperationCompleted, userState);
        }
        
        private void OnGetUserOperationCompleted(object arg) {
            if ((this.GetUserCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetUserCompleted(this, new GetUserCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("RequesterCredentials", Direction=System.Web.Services.Protocols.SoapHeaderDirection.InOut)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetUserDisputesResponse", Namespace="urn:ebay:apis:eBLBaseComponents")]
        public GetUserDisputesResponseType GetUserDisputes([System.Xml.Serialization.XmlElementAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")] GetUserDisputesRequestType GetUserDisputesRequest) {
            object[] results = this.Invoke("GetUserDisputes", new object[] {
                        GetUserDisputesRequest});
            return ((GetUserDisputesResponseType)(results[0]));
        }
        
        public void GetUserDisputesAsync(GetUserDisputesRequestType GetUserDisputesRequest) {
            this.GetUserDisputesAsync(GetUserDisputesRequest, null);
        }
        
        public void GetUserDisputesAsync(GetUserDisputesRequestType GetUserDisputesRequest, object userState) {
            if ((this.GetUserDisputesOperationCompleted == null)) {
                this.GetUserDisputesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetUserDisputesOperationCompleted);
            }
            this.InvokeAsync("GetUserDisputes", new object[] {
                        GetUserDisputesRequest}, this.GetUserDisputesOperationCompleted, userState);
        }
        
        private void OnGetUserDisputesOperationCompleted(object arg) {
            if ((this.GetUserDisputesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetUserDisputesCompleted(this, new GetUserDisputesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("RequesterCredentials", Direction=System.Web.Services.Protocols.SoapHeaderDirection.InOut)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetUserPreferencesResponse", Namespace="urn:ebay:apis:eBLBaseComponents")]
        public GetUserPreferencesResponseType GetUserPreferences([System.Xml.Serialization.XmlElementAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")] GetUserPreferencesRequestType GetUserPreferencesRequest) {
            object[] results = this.Invoke("GetUserPreferences", new object[] {
                        GetUserPreferencesRequest});
            return ((GetUserPreferencesResponseType)(results[0]));
        }
        
        public void GetUserPreferencesAsync(GetUserPreferencesRequestType GetUserPreferencesRequest) {
            this.GetUserPreferencesAsync(GetUserPreferencesRequest, null);
        }
        
        public void GetUserPreferencesAsync(GetUserPreferencesRequestType GetUserPreferencesRequest, object userState) {
            if ((this.GetUserPreferencesOperationCompleted == null)) {
                this.GetUserPreferencesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetUserPreferencesOperationCompleted);
            }
            this.InvokeAsync("GetUserPreferences", new object[] {
                        GetUserPreferencesRequest}, this.GetUserPreferencesOperationCompleted, userState);
        }
        
        private void OnGetUserPreferencesOperationCompleted(object arg) {
            if ((this.GetUserPreferencesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetUserPreferencesCompleted(this, new GetUserPreferencesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("RequesterCredentials", Direction=System.Web.Services.Protocols.SoapHeaderDirection.InOut)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("GeteBayDetailsResponse", Namespace="urn:ebay:apis:eBLBaseComponents")]
        public GeteBayDetailsResponseType GeteBayDetails([System.Xml.Serialization.XmlElementAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")] GeteBayDetailsRequestType GeteBayDetailsRequest) {
            object[] results = this.Invoke("GeteBayDetails", new object[] {
                        GeteBayDetailsRequest});
            return ((GeteBayDetailsResponseType)(results[0]));
        }
        
        public void GeteBayDetailsAsync(GeteBayDetailsRequestType GeteBayDetailsRequest) {
            this.GeteBayDetailsAsync(GeteBayDetailsRequest, null);
        }
        
        public void GeteBayDetailsAsync(GeteBayDetailsRequestType GeteBayDetailsRequest, object userState) {
            if ((this.GeteBayDetailsOperationCompleted == null)) {
                this.GeteBayDetailsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGeteBayDetailsOperationCompleted);
            }
            this.InvokeAsync("GeteBayDetails", new object[] {
                        GeteBayDetailsRequest}, this.GeteBayDetailsOperationCompleted, userState);
        }
        
        private void OnGeteBayDetailsOperationCompleted(object arg) {
            if ((this.GeteBayDetailsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GeteBayDetailsCompleted(this, new GeteBayDetailsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("RequesterCredentials", Direction=System.Web.Services.Protocols.SoapHeaderDirection.InOut)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("GeteBayOfficialTimeResponse", Namespace="urn:ebay:apis:eBLBaseComponents")]
        public GeteBayOfficialTimeResponseType GeteBayOfficialTime([System.Xml.Serialization.XmlElementAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")] GeteBayOfficialTimeRequestType GeteBayOfficialTimeRequest) {
            object[] results = this.Invoke("GeteBayOfficialTime", new object[] {
                        GeteBayOfficialTimeRequest});
            return ((GeteBayOfficialTimeResponseType)(results[0]));
        }
        
        public void GeteBayOfficialTimeAsync(GeteBayOfficialTimeRequestType GeteBayOfficialTimeRequest) {
            this.GeteBayOfficialTimeAsync(GeteBayOfficialTimeRequest, null);
        }
        
        public void GeteBayOfficialTimeAsync(GeteBayOfficialTimeRequestType GeteBayOfficialTimeRequest, object userState) {
            if ((this.GeteBayOfficialTimeOperationCompleted == null)) {
                this.GeteBayOfficialTimeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGeteBayOfficialTimeOperationCompleted);
            }
            this.InvokeAsync("GeteBayOfficialTime", new object[] {
                        GeteBayOfficialTimeRequest}, this.GeteBayOfficialTimeOperationCompleted, userState);
        }
        
        private void OnGeteBayOfficialTimeOperationCompleted(object arg) {
            if ((this.GeteBayOfficialTimeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GeteBayOfficialTimeCompleted(this, new GeteBayOfficialTimeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("RequesterCredentials", Direction=System.Web.Services.Protocols.SoapHeaderDirection.InOut)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("LeaveFeedbackResponse", Namespace="urn:ebay:apis:eBLBaseComponents")]
        public LeaveFeedbackResponseType LeaveFeedback([System.Xml.Serialization.XmlElementAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")] LeaveFeedbackRequestType LeaveFeedbackRequest) {
            object[] results = this.Invoke("LeaveFeedback", new object[] {
                        LeaveFeedbackRequest});
            return ((LeaveFeedbackResponseType)(results[0]));
        }
        
        public void LeaveFeedbackAsync(LeaveFeedbackRequestType LeaveFeedbackRequest) {
            this.LeaveFeedbackAsync(LeaveFeedbackRequest, null);
        }
        
        public void LeaveFeedbackAsync(LeaveFeedbackRequestType LeaveFeedbackRequest, object userState) {
            if ((this.LeaveFeedbackOperationCompleted == null)) {
                this.LeaveFeedbackOperationCompleted = new System.Threading.SendOrPostCallback(this.OnLeaveFeedbackOperationCompleted);
            }
            this.InvokeAsync("LeaveFeedback", new object[] {
                        LeaveFeedbackRequest}, this.LeaveFeedbackOperationCompleted, userState);
        }
        
        private void OnLeaveFeedbackOperationCompleted(object arg) {
            if ((this.LeaveFeedbackCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.LeaveFeedbackCompleted(this, new LeaveFeedbackCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("RequesterCredentials", Direction=System.Web.Services.Protocols.SoapHeaderDirection.InOut)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("RelistFixedPriceItemResponse", Namespace="urn:ebay:apis:eBLBaseComponents")]
        public RelistFixedPriceItemResponseType RelistFixedPriceItem([System.Xml.Serialization.XmlElementAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")] RelistFixedPriceItemRequestType RelistFixedPriceItemRequest) {
            object[] results = this.Invoke("RelistFixedPriceItem", new object[] {
                        RelistFixedPriceItemRequest});
            return ((RelistFixedPriceItemResponseType)(results[0]));
        }
        
        public void RelistFixedPriceItemAsync(RelistFixedPriceItemRequestType RelistFixedPriceItemRequest) {
            this.RelistFixedPriceItemAsync(RelistFixedPriceItemRequest, null);
        }
        
        public void RelistFixedPriceItemAsync(RelistFixedPriceItemRequestType RelistFixedPriceItemRequest, object userState) {
            if ((this.RelistFixedPriceItemOperationCompleted == null)) {
                this.RelistFixedPriceItemOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRelistFixedPriceItemOperationCompleted);
            }
            this.InvokeAsync("RelistFixedPriceItem", new object[] {
                        RelistFixedPriceItemRequest}, this.RelistFixedPriceItemOperationCompleted, userState);
        }
        
        private void OnRelistFixedPriceItemOperationCompleted(object arg) {
            if ((this.RelistFixedPriceItemCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RelistFixedPriceItemCompleted(this, new RelistFixedPriceItemCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("RequesterCredentials", Direction=System.Web.Services.Protocols.SoapHeaderDirection.InOut)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("RelistItemResponse", Namespace="urn:ebay:apis:eBLBaseComponents")]
        public RelistItemResponseType RelistItem([System.Xml.Serialization.XmlElementAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")] RelistItemRequestType RelistItemRequest) {
            object[] results = this.Invoke("RelistItem", new object[] {
                        RelistItemRequest});
            return ((RelistItemResponseType)(results[0]));
        }
        
        public void RelistItemAsync(RelistItemRequestType RelistItemRequest) {
            this.RelistItemAsync(RelistItemRequest, null);
        }
        
        public void RelistItemAsync(RelistItemRequestType RelistItemRequest, object userState) {
            if ((this.RelistItemOperationCompleted == null)) {
                this.RelistItemOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRelistItemOperationCompleted);
            }
            this.InvokeAsync("RelistItem", new object[] {
                        RelistItemRequest}, this.RelistItemOperationCompleted, userState);
        }
        
        private void OnRelistItemOperationCompleted(object arg) {
            if ((this.RelistItemCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RelistItemCompleted(this, new RelistItemCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("RequesterCredentials", Direction=System.Web.Services.Protocols.SoapHeaderDirection.InOut)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("RespondToBestOfferResponse", Namespace="urn:ebay:apis:eBLBaseComponents")]
        public RespondToBestOfferResponseType RespondToBestOffer([System.Xml.Serialization.XmlElementAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")] RespondToBestOfferRequestType RespondToBestOfferRequest) {
            object[] results = this.Invoke("RespondToBestOffer", new object[] {
                        RespondToBestOfferRequest});
            return ((RespondToBestOfferResponseType)(results[0]));
        }
        
        public void RespondToBestOfferAsync(RespondToBestOfferRequestType RespondToBestOfferRequest) {
            this.RespondToBestOfferAsync(RespondToBestOfferRequest, null);
        }
        
        public void RespondToBestOfferAsync(RespondToBestOfferRequestType RespondToBestOfferRequest, object userState) {
            if ((this.RespondToBestOfferOperationCompleted == null)) {
                this.RespondToBestOfferOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRespondToBestOfferOperationCompleted);
            }
            this.InvokeAsync("RespondToBestOffer", new object[] {
                        RespondToBestOfferRequest}, this.RespondToBestOfferOperationCompleted, userState);
        }
        
        private void OnRespondToBestOfferOperationCompleted(object arg) {
            if ((this.RespondToBestOfferCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RespondToBestOfferCompleted(this, new RespondToBestOfferCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("RequesterCredentials", Direction=System.Web.Services.Protocols.SoapHeaderDirection.InOut)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("ReviseCheckoutStatusResponse", Namespace="urn:ebay:apis:eBLBaseComponents")]
        public ReviseCheckoutStatusResponseType ReviseCheckoutStatus([System.Xml.Serialization.XmlElementAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")] ReviseCheckoutStatusRequestType ReviseCheckoutStatusRequest) {
            object[] results = this.Invoke("ReviseCheckoutStatus", new object[] {
                        ReviseCheckoutStatusRequest});
            return ((ReviseCheckoutStatusResponseType)(results[0]));
        }
        
        public void ReviseCheckoutStatusAsync(ReviseCheckoutStatusRequestType ReviseCheckoutStatusRequest) {
            this.ReviseCheckoutStatusAsync(ReviseCheckoutStatusRequest, null);
        }
        
        public void ReviseCheckoutStatusAsync(ReviseCheckoutStatusRequestType ReviseCheckoutStatusRequest, object userState) {
            if ((this.ReviseCheckoutStatusOperationCompleted == null)) {
                this.ReviseCheckoutStatusOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReviseCheckoutStatusOperationCompleted);
            }
            this.InvokeAsync("ReviseCheckoutStatus", new object[] {
                        ReviseCheckoutStatusRequest}, this.ReviseCheckoutStatusOperationCompleted, userState);
        }
        
        private void OnReviseCheckoutStatusOperationCompleted(object arg) {
            if ((this.ReviseCheckoutStatusCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ReviseCheckoutStatusCompleted(this, new ReviseCheckoutStatusCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("RequesterCredentials", Direction=System.Web.Services.Protocols.SoapHeaderDirection.InOut)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("ReviseFixedPriceItemResponse", Namespace="urn:ebay:apis:eBLBaseComponents")]
        public ReviseFixedPriceItemResponseType ReviseFixedPriceItem([System.Xml.Serialization.XmlElementAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")] ReviseFixedPriceItemRequestType ReviseFixedPriceItemRequest) {
            object[] results = this.Invoke("ReviseFixedPriceItem", new object[] {
                        ReviseFixedPriceItemRequest});
            return ((ReviseFixedPriceItemResponseType)(results[0]));
        }
        
        public void ReviseFixedPriceItemAsync(ReviseFixedPriceItemRequestType ReviseFixedPriceItemRequest) {
            this.ReviseFixedPriceItemAsync(ReviseFixedPriceItemRequest, null);
        }
        
        public void ReviseFixedPriceItemAsync(ReviseFixedPriceItemRequestType ReviseFixedPriceItemRequest, object userState) {
            if ((this.ReviseFixedPriceItemOperationCompleted == null)) {
                this.ReviseFixedPriceItemOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReviseFixedPriceItemOperationCompleted);
            }
            this.InvokeAsync("ReviseFixedPriceItem", new object[] {
                        ReviseFixedPriceItemRequest}, this.ReviseFixedPriceItemOperationCompleted, userState);
        }
        
        private void OnReviseFixedPriceItemOperationCompleted(object arg) {
            if ((this.ReviseFixedPriceItemCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ReviseFixedPriceItemCompleted(this, new ReviseFixedPriceItemCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("RequesterCredentials", Direction=System.Web.Services.Protocols.SoapHeaderDirection.InOut)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("ReviseItemResponse", Namespace="urn:ebay:apis:eBLBaseComponents")]
        public ReviseItemResponseType ReviseItem([System.Xml.Serialization.XmlElementAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")] ReviseItemRequestType ReviseItemRequest) {
            object[] results = this.Invoke("ReviseItem", new object[] {
                        ReviseItemRequest});
            return ((ReviseItemResponseType)(results[0]));
        }
        
        public void ReviseItemAsync(ReviseItemRequestType ReviseItemRequest) {
            this.ReviseItemAsync(ReviseItemRequest, null);
        }
        
        public void ReviseItemAsync(ReviseItemRequestType ReviseItemRequest, object userState) {
            if ((this.ReviseItemOperationCompleted == null)) {
                this.ReviseItemOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReviseItemOperationCompleted);
            }
            this.InvokeAsync("ReviseItem", new object[] {
                        ReviseItemRequest}, this.ReviseItemOperationCompleted, userState);
        }
        
        private void OnReviseItemOperationCompleted(object arg) {
            if ((this.ReviseItemCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ReviseItemCompleted(this, new ReviseItemCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("RequesterCredentials", Direction=System.Web.Services.Protocols.SoapHeaderDirection.InOut)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("SendInvoiceResponse", Namespace="urn:ebay:apis:eBLBaseComponents")]
        public SendInvoiceResponseType SendInvoice([System.Xml.Serialization.XmlElementAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")] SendInvoiceRequestType SendInvoiceRequest) {
            object[] results = this.Invoke("SendInvoice", new object[] {
                        SendInvoiceRequest});
            return ((SendInvoiceResponseType)(results[0]));
        }
        
        public void SendInvoiceAsync(SendInvoiceRequestType SendInvoiceRequest) {
            this.SendInvoiceAsync(SendInvoiceRequest, null);
        }
        
        public void SendInvoiceAsync(SendInvoiceRequestType SendInvoiceRequest, object userState) {
            if ((this.SendInvoiceOperationCompleted == null)) {
                this.SendInvoiceOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSendInvoiceOperationCompleted);
            }
            this.InvokeAsync("SendInvoice", new object[] {
                        SendInvoiceRequest}, this.SendInvoiceOperationCompleted, userState);
        }
        
        private void OnSendInvoiceOperationCompleted(object arg) {
            if ((this.SendInvoiceCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SendInvoiceCompleted(this, new SendInvoiceCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("RequesterCredentials", Direction=System.Web.Services.Protocols.SoapHeaderDirection.InOut)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("SetPromotionalSaleResponse", Namespace="urn:ebay:apis:eBLBaseComponents")]
        public SetPromotionalSaleResponseType SetPromotionalSale([System.Xml.Serialization.XmlElementAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")] SetPromotionalSaleRequestType SetPromotionalSaleRequest) {
            object[] results = this.Invoke("SetPromotionalSale", new object[] {
                        SetPromotionalSaleRequest});
            return ((SetPromotionalSaleResponseType)(results[0]));
        }
        
        public void SetPromotionalSaleAsync(SetPromotionalSaleRequestType SetPromotionalSaleRequest) {
            this.SetPromotionalSaleAsync(SetPromotionalSaleRequest, null);
        }
        
        public void SetPromotionalSaleAsync(SetPromotionalSaleRequestType SetPromotionalSaleRequest, object userState) {
            if ((this.SetPromotionalSaleOperationCompleted == null)) {
                this.SetPromotionalSaleOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetPromotionalSaleOperationCompleted);
            }
            this.InvokeAsync("SetPromotionalSale", new object[] {
                        SetPromotionalSaleRequest}, this.SetPromotionalSaleOperationCompleted, userState);
        }
        
        private void OnSetPromotionalSaleOperationCompleted(object arg) {
            if ((this.SetPromotionalSaleCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SetPromotionalSaleCompleted(this, new SetPromotionalSaleCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("RequesterCredentials", Direction=System.Web.Services.Protocols.SoapHeaderDirection.InOut)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("SetPromotionalSaleListingsResponse", Namespace="urn:ebay:apis:eBLBaseComponents")]
        public SetPromotionalSaleListingsResponseType SetPromotionalSaleListings([System.Xml.Serialization.XmlElementAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")] SetPromotionalSaleListingsRequestType SetPromotionalSaleListingsRequest) {
            object[] results = this.Invoke("SetPromotionalSaleListings", new object[] {
                        SetPromotionalSaleListingsRequest});
            return ((SetPromotionalSaleListingsResponseType)(results[0]));
        }
        
        public void SetPromotionalSaleListingsAsync(SetPromotionalSaleListingsRequestType SetPromotionalSaleListingsRequest) {
            this.SetPromotionalSaleListingsAsync(SetPromotionalSaleListingsRequest, null);
        }
        
        public void SetPromotionalSaleListingsAsync(SetPromotionalSaleListingsRequestType SetPromotionalSaleListingsRequest, object userState) {
            if ((this.SetPromotionalSaleListingsOperationCompleted == null)) {
                this.SetPromotionalSaleListingsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetPromotionalSaleListingsOperationCompleted);
            }
            this.InvokeAsync("SetPromotionalSaleListings", new object[] {
                        SetPromotionalSaleListingsRequest}, this.SetPromotionalSaleListingsOperationCompleted, userState);
        }
        
        private void OnSetPromotionalSaleListingsOperationCompleted(object arg) {
            if ((this.SetPromotionalSaleListingsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SetPromotionalSaleListingsCompleted(this, new SetPromotionalSaleListingsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("RequesterCredentials", Direction=System.Web.Services.Protocols.SoapHeaderDirection.InOut)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("VerifyAddItemResponse", Namespace="urn:ebay:apis:eBLBaseComponents")]
        public VerifyAddItemResponseType VerifyAddItem([System.Xml.Serialization.XmlElementAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")] VerifyAddItemRequestType VerifyAddItemRequest) {
            object[] results = this.Invoke("VerifyAddItem", new object[] {
                        VerifyAddItemRequest});
            return ((VerifyAddItemResponseType)(results[0]));
        }
        
        public void VerifyAddItemAsync(VerifyAddItemRequestType VerifyAddItemRequest) {
            this.VerifyAddItemAsync(VerifyAddItemRequest, null);
        }
        
        public void VerifyAddItemAsync(VerifyAddItemRequestType VerifyAddItemRequest, object userState) {
            if ((this.VerifyAddItemOperationCompleted == null)) {
                this.VerifyAddItemOperationCompleted = new System.Threading.SendOrPostCallback(this.OnVerifyAddItemOperationCompleted);
            }
            this.InvokeAsync("VerifyAddItem", new object[] {
                        VerifyAddItemRequest}, this.VerifyAddItemOperationCompleted, userState);
        }
        
        private void OnVerifyAddItemOperationCompleted(object arg) {
            if ((this.VerifyAddItemCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.VerifyAddItemCompleted(this, new VerifyAddItemCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("RequesterCredentials", Direction=System.Web.Services.Protocols.SoapHeaderDirection.InOut)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("VerifyRelistItemResponse", Namespace="urn:ebay:apis:eBLBaseComponents")]
        public VerifyRelistItemResponseType VerifyRelistItem([System.Xml.Serialization.XmlElementAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")] VerifyRelistItemRequestType VerifyRelistItemRequest) {
            object[] results = this.Invoke("VerifyRelistItem", new object[] {
                        VerifyRelistItemRequest});
            return ((VerifyRelistItemResponseType)(results[0]));
        }
        
        public void VerifyRelistItemAsync(VerifyRelistItemRequestType VerifyRelistItemRequest) {
            this.VerifyRelistItemAsync(VerifyRelistItemRequest, null);
        }
        
        public void VerifyRelistItemAsync(VerifyRelistItemRequestType VerifyRelistItemRequest, object userState) {
            if ((this.VerifyRelistItemOperationCompleted == null)) {
                this.VerifyRelistItemOperationCompleted = new System.Threading.SendOrPostCallback(this.OnVerifyRelistItemOperationCompleted);
            }
            this.InvokeAsync("VerifyRelistItem", new object[] {
                        VerifyRelistItemRequest}, this.VerifyRelistItemOperationCompleted, userState);
        }
        
        private void OnVerifyRelistItemOperationCompleted(object arg) {
            if ((this.VerifyRelistItemCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.VerifyRelistItemCompleted(this, new VerifyRelistItemCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
}
