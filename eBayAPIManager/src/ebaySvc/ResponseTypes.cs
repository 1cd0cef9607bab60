namespace eBayAPIManager.ebaySvc {
    
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VerifyRelistItemResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VerifyAddSecondChanceItemResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VerifyAddItemResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VerifyAddFixedPriceItemResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VeROReportItemsResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ValidateTestUserRegistrationResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ValidateChallengeInputResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(UploadSiteHostedPicturesResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SetUserPreferencesResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SetUserNotesResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SetTaxTableResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SetStorePreferencesResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SetStoreCustomPageResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SetStoreCategoriesResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SetStoreResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SetShippingDiscountProfilesResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SetSellingManagerTemplateAutomationRuleResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SetSellingManagerItemAutomationRuleResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SetSellingManagerFeedbackOptionsResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SetPromotionalSaleListingsResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SetPromotionalSaleResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SetNotificationPreferencesResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SetMessagePreferencesResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SendInvoiceResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SellerReverseDisputeResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SaveItemToSellingManagerTemplateResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RevokeTokenResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ReviseSellingManagerTemplateResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ReviseSellingManagerSaleRecordResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ReviseSellingManagerProductResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ReviseSellingManagerInventoryFolderResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ReviseMyMessagesFoldersResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ReviseMyMessagesResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ReviseItemResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ReviseInventoryStatusResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ReviseFixedPriceItemResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ReviseCheckoutStatusResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RespondToFeedbackResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RespondToBestOfferResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RemoveFromWatchListResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RelistItemResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RelistFixedPriceItemResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PlaceOfferResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MoveSellingManagerInventoryFolderResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LeaveFeedbackResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(IssueRefundResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GeteBayOfficialTimeResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GeteBayDetailsResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetVeROReportStatusResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetVeROReasonCodeDetailsResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetUserPreferencesResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetUserDisputesResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetUserContactDetailsResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetUserResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetTokenStatusResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetTaxTableResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetSuggestedCategoriesResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetStorePreferencesResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetStoreOptionsResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetStoreCustomPageResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetStoreCategoryUpdateStatusResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetStoreResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetShippingDiscountProfilesResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetSessionIDResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetSellingManagerTemplatesResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetSellingManagerTemplateAutomationRuleResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetSellingManagerSoldListingsResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetSellingManagerSaleRecordResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetSellingManagerItemAutomationRuleResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetSellingManagerInventoryFolderResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetSellingManagerInventoryResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetSellingManagerEmailLogResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetSellingManagerAlertsResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetSellerTransactionsResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetSellerPaymentsResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetSellerListResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetSellerEventsResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetSellerDashboardResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetPromotionalSaleDetailsResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetOrdersResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetOrderTransactionsResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetNotificationsUsageResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetNotificationPreferencesResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetMyeBaySellingResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetMyeBayRemindersResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetMyeBayBuyingResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetMyMessagesResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetMessagePreferencesResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetMemberMessagesResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetItemsAwaitingFeedbackResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetItemTransactionsResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetItemShippingResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetItemResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetFeedbackResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetDisputeResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetDescriptionTemplatesResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetContextualKeywordsResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetClientAlertsAuthTokenResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetCharitiesResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetChallengeTokenResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetCategorySpecificsResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetCategoryMappingsResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetCategoryFeaturesResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetCategoriesResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetBidderListResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetBestOffersResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetApiAccessRulesResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetAllBiddersResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetAdFormatLeadsResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetAccountResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(FetchTokenResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ExtendSiteHostedPicturesResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EndItemsResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EndItemResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EndFixedPriceItemResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DisableUnpaidItemAssistanceResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DeleteSellingManagerTemplateAutomationRuleResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DeleteSellingManagerTemplateResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DeleteSellingManagerProductResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DeleteSellingManagerItemAutomationRuleResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DeleteSellingManagerInventoryFolderResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DeleteMyMessagesResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ConfirmIdentityResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CompleteSaleResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AddTransactionConfirmationItemResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AddToWatchListResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AddToItemDescriptionResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AddSellingManagerTemplateResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AddSellingManagerProductResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AddSellingManagerInventoryFolderResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AddSecondChanceItemResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AddOrderResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AddMemberMessagesAAQToBidderResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AddMemberMessageRTQResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AddMemberMessageAAQToPartnerResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AddItemsResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AddItemFromSellingManagerTemplateResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AddItemResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AddFixedPriceItemResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AddDisputeResponseResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AddDisputeResponseType))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public abstract partial class AbstractResponseType {
        
        private System.DateTime timestampField;
        
        private bool timestampFieldSpecified;
        
        private AckCodeType ackField;
        
        private bool ackFieldSpecified;
        
        private ErrorType[] errorsField;
        
        private string messageField;
        
        private string versionField;
        
        private string buildField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public System.DateTime Timestamp {
            get {
                return this.timestampField;
            }
            set {
                this.timestampField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TimestampSpecified {
            get {
                return this.timestampFieldSpecified;
            }
            set {
                this.timestampFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public AckCodeType Ack {
            get {
                return this.ackField;
            }
            set {
                this.ackField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AckSpecified {
            get {
                return this.ackFieldSpecified;
            }
            set {
                this.ackFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Errors")]
        public ErrorType[] Errors {
            get {
                return this.errorsField;
            }
            set {
                this.errorsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string Message {
            get {
                return this.messageField;
            }
            set {
                this.messageField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string Version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string Build {
            get {
                return this.buildField;
            }
            set {
                this.buildField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class AddDisputeResponseResponseType : AbstractResponseType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class AddDisputeResponseType : AbstractResponseType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class AddFixedPriceItemResponseType : AbstractResponseType {
        
        private string itemIDField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string ItemID {
            get {
                return this.itemIDField;
            }
            set {
                this.itemIDField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class AddItemFromSellingManagerTemplateResponseType : AbstractResponseType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class AddItemResponseType : AbstractResponseType {
        
        private string itemIDField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string ItemID {
            get {
                return this.itemIDField;
            }
            set {
                this.itemIDField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class AddItemsResponseType : AbstractResponseType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class AddMemberMessageAAQToPartnerResponseType : AbstractResponseType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class AddMemberMessageRTQResponseType : AbstractResponseType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class AddMemberMessagesAAQToBidderResponseType : AbstractResponseType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class AddOrderResponseType : AbstractResponseType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class AddSecondChanceItemResponseType : AbstractResponseType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class AddSellingManagerInventoryFolderResponseType : AbstractResponseType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class AddSellingManagerProductResponseType : AbstractResponseType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class AddSellingManagerTemplateResponseType : AbstractResponseType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class AddToItemDescriptionResponseType : AbstractResponseType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class AddToWatchListResponseType : AbstractResponseType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class AddTransactionConfirmationItemResponseType : AbstractResponseType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class CompleteSaleResponseType : AbstractResponseType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class ConfirmIdentityResponseType : AbstractResponseType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class DeleteMyMessagesResponseType : AbstractResponseType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class DeleteSellingManagerInventoryFolderResponseType : AbstractResponseType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class DeleteSellingManagerItemAutomationRuleResponseType : AbstractResponseType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class DeleteSellingManagerProductResponseType : AbstractResponseType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class DeleteSellingManagerTemplateAutomationRuleResponseType : AbstractResponseType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class DeleteSellingManagerTemplateResponseType : AbstractResponseType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class DisableUnpaidItemAssistanceResponseType : AbstractResponseType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class EndFixedPriceItemResponseType : AbstractResponseType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class EndItemResponseType : AbstractResponseType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class EndItemsResponseType : AbstractResponseType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class ExtendSiteHostedPicturesResponseType : AbstractResponseType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class FetchTokenResponseType : AbstractResponseType {
        
        private string eBayAuthTokenField;
        
        private System.DateTime hardExpirationTimeField;
        
        private bool hardExpirationTimeFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string eBayAuthToken {
            get {
                return this.eBayAuthTokenField;
            }
            set {
                this.eBayAuthTokenField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public System.DateTime HardExpirationTime {
            get {
                return this.hardExpirationTimeField;
            }
            set {
                this.hardExpirationTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HardExpirationTimeSpecified {
            get {
                return this.hardExpirationTimeFieldSpecified;
            }
            set {
                this.hardExpirationTimeFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class GetAccountResponseType : AbstractResponseType {
        
        private AccountEntryType[] accountEntriesField;
        
        private PaginationResultType paginationResultField;
        
        private bool hasMoreEntriesField;
        
        private bool hasMoreEntriesFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute()]
        [System.Xml.Serialization.XmlArrayItemAttribute("AccountEntry", IsNullable=false)]
        public AccountEntryType[] AccountEntries {
            get {
                return this.accountEntriesField;
            }
            set {
                this.accountEntriesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public PaginationResultType PaginationResult {
            get {
                return this.paginationResultField;
            }
            set {
                this.paginationResultField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public bool HasMoreEntries {
            get {
                return this.hasMoreEntriesField;
            }
            set {
                this.hasMoreEntriesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HasMoreEntriesSpecified {
            get {
                return this.hasMoreEntriesFieldSpecified;
            }
            set {
                this.hasMoreEntriesFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class GetAdFormatLeadsResponseType : AbstractResponseType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class GetAllBiddersResponseType : AbstractResponseType {
        
        private OfferType[] bidArrayField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute()]
        [System.Xml.Serialization.XmlArrayItemAttribute("Offer", IsNullable=false)]
        public OfferType[] BidArray {
            get {
                return this.bidArrayField;
            }
            set {
                this.bidArrayField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class GetApiAccessRulesResponseType : AbstractResponseType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class GetBestOffersResponseType : AbstractResponseType {
        
        private BestOfferType[] bestOfferArrayField;
        
        private ItemType itemField;
        
        private ItemBestOffersType[] itemBestOffersArrayField;
        
        private PaginationResultType paginationResultField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute()]
        [System.Xml.Serialization.XmlArrayItemAttribute("BestOffer", IsNullable=false)]
        public BestOfferType[] BestOfferArray {
            get {
                return this.bestOfferArrayField;
            }
            set {
                this.bestOfferArrayField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public ItemType Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute()]
        [System.Xml.Serialization.XmlArrayItemAttribute("ItemBestOffers", IsNullable=false)]
        public ItemBestOffersType[] ItemBestOffersArray {
            get {
                return this.itemBestOffersArrayField;
            }
            set {
                this.itemBestOffersArrayField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public PaginationResultType PaginationResult {
            get {
                return this.paginationResultField;
            }
            set {
                this.paginationResultField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class GetBidderListResponseType : AbstractResponseType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class GetCategoriesResponseType : AbstractResponseType {
        
        private CategoryType[] categoryArrayField;
        
        private System.DateTime updateTimeField;
        
        private bool updateTimeFieldSpecified;
        
        private string categoryVersionField;
        
        private bool reservePriceAllowedField;
        
        private bool reservePriceAllowedFieldSpecified;
        
        private double minimumReservePriceField;
        
        private bool minimumReservePriceFieldSpecified;
        
        private bool reduceReserveAllowedField;
        
        private bool reduceReserveAllowedFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute()]
        [System.Xml.Serialization.XmlArrayItemAttribute("Category", IsNullable=false)]
        public CategoryType[] CategoryArray {
            get {
                return this.categoryArrayField;
            }
            set {
                this.categoryArrayField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public System.DateTime UpdateTime {
            get {
                return this.updateTimeField;
            }
            set {
                this.updateTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UpdateTimeSpecified {
            get {
                return this.updateTimeFieldSpecified;
            }
            set {
                this.updateTimeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string CategoryVersion {
            get {
                return this.categoryVersionField;
            }
            set {
                this.categoryVersionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public bool ReservePriceAllowed {
            get {
                return this.reservePriceAllowedField;
            }
            set {
                this.reservePriceAllowedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ReservePriceAllowedSpecified {
            get {
                return this.reservePriceAllowedFieldSpecified;
            }
            set {
                this.reservePriceAllowedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public double MinimumReservePrice {
            get {
                return this.minimumReservePriceField;
            }
            set {
                this.minimumReservePriceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MinimumReservePriceSpecified {
            get {
                return this.minimumReservePriceFieldSpecified;
            }
            set {
                this.minimumReservePriceFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public bool ReduceReserveAllowed {
            get {
                return this.reduceReserveAllowedField;
            }
            set {
                this.reduceReserveAllowedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ReduceReserveAllowedSpecified {
            get {
                return this.reduceReserveAllowedFieldSpecified;
            }
            set {
                this.reduceReserveAllowedFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class GetCategoryFeaturesResponseType : AbstractResponseType {
        
        private string categoryVersionField;
        
        private System.DateTime updateTimeField;
        
        private bool updateTimeFieldSpecified;
        
        private CategoryFeatureType[] categoryField;
        
        private SiteDefaultsType siteDefaultsField;
        
        private FeatureDefinitionsType featureDefinitionsField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string CategoryVersion {
            get {
                return this.categoryVersionField;
            }
            set {
                this.categoryVersionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public System.DateTime UpdateTime {
            get {
                return this.updateTimeField;
            }
            set {
                this.updateTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UpdateTimeSpecified {
            get {
                return this.updateTimeFieldSpecified;
            }
            set {
                this.updateTimeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Category")]
        public CategoryFeatureType[] Category {
            get {
                return this.categoryField;
            }
            set {
                this.categoryField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public SiteDefaultsType SiteDefaults {
            get {
                return this.siteDefaultsField;
            }
            set {
                this.siteDefaultsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public FeatureDefinitionsType FeatureDefinitions {
            get {
                return this.featureDefinitionsField;
            }
            set {
                this.featureDefinitionsField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class GetCategoryMappingsResponseType : AbstractResponseType {
        
        private CategoryMappingType[] categoryMappingField;
        
        private string categoryVersionField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("CategoryMapping")]
        public CategoryMappingType[] CategoryMapping {
            get {
                return this.categoryMappingField;
            }
            set {
                this.categoryMappingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string CategoryVersion {
            get {
                return this.categoryVersionField;
            }
            set {
                this.categoryVersionField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class GetCategorySpecificsResponseType : AbstractResponseType {
        
        private RecommendationsType[] recommendationsField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Recommendations")]
        public RecommendationsType[] Recommendations {
            get {
                return this.recommendationsField;
            }
            set {
                this.recommendationsField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class GetChallengeTokenResponseType : AbstractResponseType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class GetCharitiesResponseType : AbstractResponseType {
        
        private CharityInfoType[] charityField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Charity")]
        public CharityInfoType[] Charity {
            get {
                return this.charityField;
            }
            set {
                this.charityField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class GetClientAlertsAuthTokenResponseType : AbstractResponseType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class GetContextualKeywordsResponseType : AbstractResponseType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class GetDescriptionTemplatesResponseType : AbstractResponseType {
        
        private DescriptionTemplateType[] descriptionTemplateField;
        
        private ThemeGroupType[] themeGroupField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("DescriptionTemplate")]
        public DescriptionTemplateType[] DescriptionTemplate {
            get {
                return this.descriptionTemplateField;
            }
            set {
                this.descriptionTemplateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ThemeGroup")]
        public ThemeGroupType[] ThemeGroup {
            get {
                return this.themeGroupField;
            }
            set {
                this.themeGroupField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class GetDisputeResponseType : AbstractResponseType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class GetFeedbackResponseType : AbstractResponseType {
        
        private FeedbackDetailType[] feedbackDetailArrayField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute()]
        [System.Xml.Serialization.XmlArrayItemAttribute("FeedbackDetail", IsNullable=false)]
        public FeedbackDetailType[] FeedbackDetailArray {
            get {
                return this.feedbackDetailArrayField;
            }
            set {
                this.feedbackDetailArrayField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class GetItemResponseType : AbstractResponseType {
        
        private ItemType itemField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public ItemType Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class GetItemShippingResponseType : AbstractResponseType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class GetItemTransactionsResponseType : AbstractResponseType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class GetItemsAwaitingFeedbackResponseType : AbstractResponseType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class GetMemberMessagesResponseType : AbstractResponseType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class GetMessagePreferencesResponseType : AbstractResponseType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class GetMyMessagesResponseType : AbstractResponseType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class GetMyeBayBuyingResponseType : AbstractResponseType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class GetMyeBayRemindersResponseType : AbstractResponseType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class GetMyeBaySellingResponseType : AbstractResponseType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class GetNotificationPreferencesResponseType : AbstractResponseType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class GetNotificationsUsageResponseType : AbstractResponseType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class GetOrderTransactionsResponseType : AbstractResponseType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class GetOrdersResponseType : AbstractResponseType {
        
        private PaginationResultType paginationResultField;
        
        private bool hasMoreOrdersField;
        
        private bool hasMoreOrdersFieldSpecified;
        
        private OrderType[] orderArrayField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public PaginationResultType PaginationResult {
            get {
                return this.paginationResultField;
            }
            set {
                this.paginationResultField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public bool HasMoreOrders {
            get {
                return this.hasMoreOrdersField;
            }
            set {
                this.hasMoreOrdersField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HasMoreOrdersSpecified {
            get {
                return this.hasMoreOrdersFieldSpecified;
            }
            set {
                this.hasMoreOrdersFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute()]
        [System.Xml.Serialization.XmlArrayItemAttribute("Order", IsNullable=false)]
        public OrderType[] OrderArray {
            get {
                return this.orderArrayField;
            }
            set {
                this.orderArrayField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class GetPromotionalSaleDetailsResponseType : AbstractResponseType {
        
        private PromotionalSaleType[] promotionalSaleDetailsField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute()]
        [System.Xml.Serialization.XmlArrayItemAttribute("PromotionalSale", IsNullable=false)]
        public PromotionalSaleType[] PromotionalSaleDetails {
            get {
                return this.promotionalSaleDetailsField;
            }
            set {
                this.promotionalSaleDetailsField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class GetSellerDashboardResponseType : AbstractResponseType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class GetSellerEventsResponseType : AbstractResponseType {
        
        private ItemType[] itemArrayField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute()]
        [System.Xml.Serialization.XmlArrayItemAttribute("Item", IsNullable=false)]
        public ItemType[] ItemArray {
            get {
                return this.itemArrayField;
            }
            set {
                this.itemArrayField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class GetSellerListResponseType : AbstractResponseType {
        
        private PaginationResultType paginationResultField;
        
        private bool hasMoreItemsField;
        
        private bool hasMoreItemsFieldSpecified;
        
        private ItemType[] itemArrayField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public PaginationResultType PaginationResult {
            get {
                return this.paginationResultField;
            }
            set {
                this.paginationResultField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public bool HasMoreItems {
            get {
                return this.hasMoreItemsField;
            }
            set {
                this.hasMoreItemsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HasMoreItemsSpecified {
            get {
                return this.hasMoreItemsFieldSpecified;
            }
            set {
                this.hasMoreItemsFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute()]
        [System.Xml.Serialization.XmlArrayItemAttribute("Item", IsNullable=false)]
        public ItemType[] ItemArray {
            get {
                return this.itemArrayField;
            }
            set {
                this.itemArrayField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class GetSellerPaymentsResponseType : AbstractResponseType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class GetSellerTransactionsResponseType : AbstractResponseType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class GetSellingManagerAlertsResponseType : AbstractResponseType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class GetSellingManagerEmailLogResponseType : AbstractResponseType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class GetSellingManagerInventoryFolderResponseType : AbstractResponseType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class GetSellingManagerInventoryResponseType : AbstractResponseType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class GetSellingManagerItemAutomationRuleResponseType : AbstractResponseType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class GetSellingManagerSaleRecordResponseType : AbstractResponseType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class GetSellingManagerSoldListingsResponseType : AbstractResponseType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class GetSellingManagerTemplateAutomationRuleResponseType : AbstractResponseType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class GetSellingManagerTemplatesResponseType : AbstractResponseType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class GetSessionIDResponseType : AbstractResponseType {
        
        private string sessionIDField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string SessionID {
            get {
                return this.sessionIDField;
            }
            set {
                this.sessionIDField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class GetShippingDiscountProfilesResponseType : AbstractResponseType {
        
        private FlatShippingDiscountType flatShippingDiscountField;
        
        private CalculatedShippingDiscountType calculatedShippingDiscountField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public FlatShippingDiscountType FlatShippingDiscount {
            get {
                return this.flatShippingDiscountField;
            }
            set {
                this.flatShippingDiscountField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public CalculatedShippingDiscountType CalculatedShippingDiscount {
            get {
                return this.calculatedShippingDiscountField;
            }
            set {
                this.calculatedShippingDiscountField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class GetStoreCategoryUpdateStatusResponseType : AbstractResponseType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class GetStoreCustomPageResponseType : AbstractResponseType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class GetStoreOptionsResponseType : AbstractResponseType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class GetStorePreferencesResponseType : AbstractResponseType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class GetStoreResponseType : AbstractResponseType {
        
        private StoreType storeField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public StoreType Store {
            get {
                return this.storeField;
            }
            set {
                this.storeField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class GetSuggestedCategoriesResponseType : AbstractResponseType {
        
        private SuggestedCategoryType[] suggestedCategoryArrayField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute()]
        [System.Xml.Serialization.XmlArrayItemAttribute("SuggestedCategory", IsNullable=false)]
        public SuggestedCategoryType[] SuggestedCategoryArray {
            get {
                return this.suggestedCategoryArrayField;
            }
            set {
                this.suggestedCategoryArrayField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class GetTaxTableResponseType : AbstractResponseType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class GetTokenStatusResponseType : AbstractResponseType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class GetUserContactDetailsResponseType : AbstractResponseType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class GetUserDisputesResponseType : AbstractResponseType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class GetUserPreferencesResponseType : AbstractResponseType {
        
        private SellerProfilePreferencesType sellerProfilePreferencesField;
        
        private bool offerGlobalShippingProgramPreferenceField;
        
        private bool offerGlobalShippingProgramPreferenceFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public SellerProfilePreferencesType SellerProfilePreferences {
            get {
                return this.sellerProfilePreferencesField;
            }
            set {
                this.sellerProfilePreferencesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public bool OfferGlobalShippingProgramPreference {
            get {
                return this.offerGlobalShippingProgramPreferenceField;
            }
            set {
                this.offerGlobalShippingProgramPreferenceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool OfferGlobalShippingProgramPreferenceSpecified {
            get {
                return this.offerGlobalShippingProgramPreferenceFieldSpecified;
            }
            set {
                this.offerGlobalShippingProgramPreferenceFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class GetUserResponseType : AbstractResponseType {
        
        private UserType userField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public UserType User {
            get {
                return this.userField;
            }
            set {
                this.userField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class GetVeROReasonCodeDetailsResponseType : AbstractResponseType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class GetVeROReportStatusResponseType : AbstractResponseType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class GeteBayDetailsResponseType : AbstractResponseType {
        
        private CountryDetailsType[] countryDetailsField;
        
        private CurrencyDetailsType[] currencyDetailsField;
        
        private DispatchTimeMaxDetailsType[] dispatchTimeMaxDetailsField;
        
        private PaymentOptionDetailsType[] paymentOptionDetailsField;
        
        private RegionDetailsType[] regionDetailsField;
        
        private ShippingLocationDetailsType[] shippingLocationDetailsField;
        
        private ShippingServiceDetailsType[] shippingServiceDetailsField;
        
        private SiteDetailsType[] siteDetailsField;
        
        private TaxJurisdictionType[] taxJurisdictionField;
        
        private URLDetailsType[] uRLDetailsField;
        
        private TimeZoneDetailsType[] timeZoneDetailsField;
        
        private ItemSpecificDetailsType[] itemSpecificDetailsField;
        
        private UnitOfMeasurementDetailsType[] unitOfMeasurementDetailsField;
        
        private RegionOfOriginDetailsType[] regionOfOriginDetailsField;
        
        private ShippingPackageDetailsType[] shippingPackageDetailsField;
        
        private ReturnPolicyDetailsType returnPolicyDetailsField;
        
        private ListingStartPriceDetailsType[] listingStartPriceDetailsField;
        
        private ListingFeatureDetailsType[] listingFeatureDetailsField;
        
        private VariationDetailsType variationDetailsField;
        
        private ExcludeShippingLocationDetailsType[] excludeShippingLocationDetailsField;
        
        private RecoupmentPolicyDetailsType[] recoupmentPolicyDetailsField;
        
        private ShippingCategoryDetailsType[] shippingCategoryDetailsField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("CountryDetails")]
        public CountryDetailsType[] CountryDetails {
            get {
                return this.countryDetailsField;
            }
            set {
                this.countryDetailsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("CurrencyDetails")]
        public CurrencyDetailsType[] CurrencyDetails {
            get {
                return this.currencyDetailsField;
            }
            set {
                this.currencyDetailsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("DispatchTimeMaxDetails")]
        public DispatchTimeMaxDetailsType[] DispatchTimeMaxDetails {
            get {
                return this.dispatchTimeMaxDetailsField;
            }
            set {
                this.dispatchTimeMaxDetailsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("PaymentOptionDetails")]
        public PaymentOptionDetailsType[] PaymentOptionDetails {
            get {
                return this.paymentOptionDetailsField;
            }
            set {
                this.paymentOptionDetailsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("RegionDetails")]
        public RegionDetailsType[] RegionDetails {
            get {
                return this.regionDetailsField;
            }
            set {
                this.regionDetailsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ShippingLocationDetails")]
        public ShippingLocationDetailsType[] ShippingLocationDetails {
            get {
                return this.shippingLocationDetailsField;
            }
            set {
                this.shippingLocationDetailsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ShippingServiceDetails")]
        public ShippingServiceDetailsType[] ShippingServiceDetails {
            get {
                return this.shippingServiceDetailsField;
            }
            set {
                this.shippingServiceDetailsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("SiteDetails")]
        public SiteDetailsType[] SiteDetails {
            get {
                return this.siteDetailsField;
            }
            set {
                this.siteDetailsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("TaxJurisdiction")]
        public TaxJurisdictionType[] TaxJurisdiction {
            get {
                return this.taxJurisdictionField;
            }
            set {
                this.taxJurisdictionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("URLDetails")]
        public URLDetailsType[] URLDetails {
            get {
                return this.uRLDetailsField;
            }
            set {
                this.uRLDetailsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("TimeZoneDetails")]
        public TimeZoneDetailsType[] TimeZoneDetails {
            get {
                return this.timeZoneDetailsField;
            }
            set {
                this.timeZoneDetailsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ItemSpecificDetails")]
        public ItemSpecificDetailsType[] ItemSpecificDetails {
            get {
                return this.itemSpecificDetailsField;
            }
            set {
                this.itemSpecificDetailsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("UnitOfMeasurementDetails")]
        public UnitOfMeasurementDetailsType[] UnitOfMeasurementDetails {
            get {
                return this.unitOfMeasurementDetailsField;
            }
            set {
                this.unitOfMeasurementDetailsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("RegionOfOriginDetails")]
        public RegionOfOriginDetailsType[] RegionOfOriginDetails {
            get {
                return this.regionOfOriginDetailsField;
            }
            set {
                this.regionOfOriginDetailsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ShippingPackageDetails")]
        public ShippingPackageDetailsType[] ShippingPackageDetails {
            get {
                return this.shippingPackageDetailsField;
            }
            set {
                this.shippingPackageDetailsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public ReturnPolicyDetailsType ReturnPolicyDetails {
            get {
                return this.returnPolicyDetailsField;
            }
            set {
                this.returnPolicyDetailsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ListingStartPriceDetails")]
        public ListingStartPriceDetailsType[] ListingStartPriceDetails {
            get {
                return this.listingStartPriceDetailsField;
            }
            set {
                this.listingStartPriceDetailsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ListingFeatureDetails")]
        public ListingFeatureDetailsType[] ListingFeatureDetails {
            get {
                return this.listingFeatureDetailsField;
            }
            set {
                this.listingFeatureDetailsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public VariationDetailsType VariationDetails {
            get {
                return this.variationDetailsField;
            }
            set {
                this.variationDetailsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ExcludeShippingLocationDetails")]
        public ExcludeShippingLocationDetailsType[] ExcludeShippingLocationDetails {
            get {
                return this.excludeShippingLocationDetailsField;
            }
            set {
                this.excludeShippingLocationDetailsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("RecoupmentPolicyDetails")]
        public RecoupmentPolicyDetailsType[] RecoupmentPolicyDetails {
            get {
                return this.recoupmentPolicyDetailsField;
            }
            set {
                this.recoupmentPolicyDetailsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ShippingCategoryDetails")]
        public ShippingCategoryDetailsType[] ShippingCategoryDetails {
            get {
                return this.shippingCategoryDetailsField;
            }
            set {
                this.shippingCategoryDetailsField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class GeteBayOfficialTimeResponseType : AbstractResponseType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class IssueRefundResponseType : AbstractResponseType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class LeaveFeedbackResponseType : AbstractResponseType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class MoveSellingManagerInventoryFolderResponseType : AbstractResponseType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class PlaceOfferResponseType : AbstractResponseType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class RelistFixedPriceItemResponseType : AbstractResponseType {
        
        private string itemIDField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string ItemID {
            get {
                return this.itemIDField;
            }
            set {
                this.itemIDField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class RelistItemResponseType : AbstractResponseType {
        
        private string itemIDField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string ItemID {
            get {
                return this.itemIDField;
            }
            set {
                this.itemIDField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class RemoveFromWatchListResponseType : AbstractResponseType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class RespondToBestOfferResponseType : AbstractResponseType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class RespondToFeedbackResponseType : AbstractResponseType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class ReviseCheckoutStatusResponseType : AbstractResponseType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class ReviseFixedPriceItemResponseType : AbstractResponseType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class ReviseInventoryStatusResponseType : AbstractResponseType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class ReviseItemResponseType : AbstractResponseType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class ReviseMyMessagesFoldersResponseType : AbstractResponseType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class ReviseMyMessagesResponseType : AbstractResponseType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class ReviseSellingManagerInventoryFolderResponseType : AbstractResponseType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class ReviseSellingManagerProductResponseType : AbstractResponseType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class ReviseSellingManagerSaleRecordResponseType : AbstractResponseType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class ReviseSellingManagerTemplateResponseType : AbstractResponseType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class RevokeTokenResponseType : AbstractResponseType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class SaveItemToSellingManagerTemplateResponseType : AbstractResponseType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class SellerReverseDisputeResponseType : AbstractResponseType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class SendInvoiceResponseType : AbstractResponseType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class SetMessagePreferencesResponseType : AbstractResponseType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class SetNotificationPreferencesResponseType : AbstractResponseType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class SetPromotionalSaleListingsResponseType : AbstractResponseType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class SetPromotionalSaleResponseType : AbstractResponseType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class SetSellingManagerFeedbackOptionsResponseType : AbstractResponseType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class SetSellingManagerItemAutomationRuleResponseType : AbstractResponseType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class SetSellingManagerTemplateAutomationRuleResponseType : AbstractResponseType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class SetShippingDiscountProfilesResponseType : AbstractResponseType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class SetStoreCategoriesResponseType : AbstractResponseType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class SetStoreCustomPageResponseType : AbstractResponseType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class SetStorePreferencesResponseType : AbstractResponseType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class SetStoreResponseType : AbstractResponseType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class SetTaxTableResponseType : AbstractResponseType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class SetUserNotesResponseType : AbstractResponseType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class SetUserPreferencesResponseType : AbstractResponseType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class UploadSiteHostedPicturesResponseType : AbstractResponseType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class ValidateChallengeInputResponseType : AbstractResponseType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class ValidateTestUserRegistrationResponseType : AbstractResponseType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class VeROReportItemsResponseType : AbstractResponseType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class VerifyAddFixedPriceItemResponseType : AbstractResponseType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class VerifyAddItemResponseType : AbstractResponseType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class VerifyAddSecondChanceItemResponseType : AbstractResponseType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class VerifyRelistItemResponseType : AbstractResponseType {
    }
}
