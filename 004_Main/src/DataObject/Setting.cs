namespace Main.DataObject
{
    /// <summary>
    /// Each member names one setting. Members are numbered in declaration order, so inserting a key
    /// shifts every later value.
    /// </summary>
    public enum SettingNameEnum
    {
        SelectedSites,
        EmailConfig,
        RefreshCharitiesFrequency,
        RefresheBayDetailsFrequency,
        RefreshCategoriesFrequency,
        RefreshCategorySpecificsFrequency,
        ImportListingsFrequency,
        RefreshListingsFrequency,
        RefreshDescriptionTemplatesFrequency,
        RefreshCompatibilitiesFrequency,
        ImportOrdersFrequency,
        UploadPicturesToeBayFrequency,
        ClearOldMessagesFrequency,
        RefreshFeesFrequency,
        GetSellerProfilesFrequency,
        RefreshFeedbackReceivedFrequency,
        AutomaticFeedback,
        AutomaticFeedback_AfterReceivingPositiveFeedback,
        AutomaticFeedbackComments,
        ComputeTotalTransactionFeesFrequency,
        ExecuteAutomationRulesFrequency,
        SystemSuccessfullyConfiguredOn,
        ImportBestOffersFrequency,
        CorpID,
        CustomerId,
        CSSL,
        AreViewInstructionsVisible,
        MaxAppVersion,
        SendErrorReportsToCSOption,
        ListingsRefreshedUpto,
        UpdateInventoryCountsFrequency,
        MyMessageProcessedEndDate,
        GetMyMessagesFrequency,
        HideProductsWithNoQtyAvailableToList,
        GetDisputesSummaryFrequency,
        GetUserDisputesProcessedEndDate,
        ImportOrdersProcessedEndDate,
        RefreshOrdersFrequency,
        DashboardCountsLastUpdatedOn,
        RefreshStoreFrequency,
        GetUserPreferencesFrequency,
        LastSyncDate,
        BackupDatabaseFrequency,
        PackageCode,
        HideSubTitle,
        HideAdTemplate,
        HideUniqueIDs,
        HideInventory,
        HideConsignor,
        HideAmznProductDetails,
        HideSecondCategory,
        HideBestOffer,
        /// <summary>
        /// This key is separate from RefreshCharitiesFrequency above. RequestCodeType has its own
        /// RefreshCharities member, which does not clash with this one.
        /// </summary>
        RefreshCharities,
        EnableCharityListings,
        HideCommissionInConsignorReport,
        HideHelpText,
        DefaultListingTemplateViewName,
        DefaultListingViewName,
        DefaultSalesViewName,
        DefaultConditionValueForCategory,
        FolderExpansionStatus,
        HideVariations,
        ListingsViewSortColumns,
        DisplayFolderCounts,
        RefreshDashboardCountsAutomatically,
        CM_LAST,
        JobsStatusesLastUpdatedOn,
        FolderVisibilityStatus,
        HideToolBar,
        ShowListingEditorInTabs,
        ListingTemplatesViewSortColumns,
        CurrentListingFolder,
        CurrentSalesFolder,
        CurrentListingTemplateFolder,
        HideDimensions,
        HideWeight,
        ListingsView_LastUsedViewForFolder,
        ProductsViewSearchField,
        ListingsViewSearchField,
        ListingTemplatesViewSearchField,
        TransactionsViewSearchField,
        PicturesViewSearchField,
        ListingsView_SiteLastUsed,
        ListingsView_SellerLastUsed,
        ListingTemplatesView_SellerLastUsed,
        ListingTemplatesView_SiteLastUsed,
        TransactionsView_SellerLastUsed,
        TransactionsView_SiteLastUsed,
        ListingTemplatesView_LastUsedViewForFolder,
        SalesView_LastUsedViewForFolder,
        SalesViewSortColumns,
        ProductsView_LastUsedViewForFolder,
        ProductsViewSortColumns,
        AllowFolderSeparation,
        WindowState,
        ListOfOpenViews,
        SyncEndListingsWithSameSKU,
        RefreshPromotionalSaleDetailsFrequency,

        /// <summary>
        /// The blank line adds no value, so numbering continues straight on from
        /// RefreshPromotionalSaleDetailsFrequency.
        /// </summary>
        SHOPIFY_SHOP,
        EnforceOneItemOneFolderPolicy,
        AutoArchiveListingsPolicy,
        TwPackageCode,
        FbPackageCode,
        HasSubscribedForDE,
        HasSubscribedForNoLogo,
        SubscriptionLevel,
        ShowPicturesFrom,
        BackupDirectory,
        SLTVM_COL_WIDTHS,
        SLVM_COL_WIDTHS,
        SSVM_COL_WIDTHS,
        SPVM_COL_WIDTHS,
        HideSchedulingOptions,
        HideVATPercent,
        BMV,
        CustomerUserId,
        NS,
        NA,
        HideSalesOptions,
        DescriptionBuilderWindowParams,
        UploadPicturesImmediateDisabled,
        EnableListingAutomationRules,
        EnableFeedbackAutomationRules,
        DoNotCopyPicturesOnDuplicate,
        DoNotCopyTitleOnDuplicate,
        DoNotCopyDescriptionOnDuplicate,
        DoNotCopySKUOnDuplicate,
        AppendRandomStringOnDuplicate,
        MaxCharsForSKU,
        MaxCharsForTitle,
        MaxCharsForSubTitle,
        HideSKU,
        HidePictures,
        HideConditionDescription,
        HideLotSize,
        HideAvgUnitCost,
        HideTheme,
        HideVisitorCounter,
        HideNotes,
        BillingStartDate,
        HideStorageLocationBin,
        HideCustomFields,
        NLPackageCode,
        BPID,
        LastUsedWidthOfSimpleEditor,
        AmznOrdersViewSortColumns,
        AmznSalesView_LastUsedViewForFolder,
        DefaultAmznSalesViewName,
        AmznOrdersViewSearchField,
        AmznSalesView_SellerLastUsed,
        AmznSalesView_MarketplaceLastUsed,
        CurrentAmznSalesFolder,
        CurrentShopifyProductFolder,
        ShopifyManageProductsViewSortColumns,
        PictureHeight,
        PictureWidth,
        SelectedTheme,
        SelectedColorScheme,
        HideToolTips,
        SelectedFontSize,
        HideTitleBar,
        ListingEditorWindowState,
        BulkChangeWindowState,
        LastUsedWidthOfProductPicturesView,
        WLGDAT,
        WLGDTT,
        WLGDRT,
        WLGDFL,
        UseGoogleDrive,
        HideDescriptionHTML,
        HideDescriptionVisual,
        DeleteItemIfSuccessfullySubmitted,
        /// <summary>
        /// This is the last key. Adding new keys after it keeps every earlier value unchanged.
        /// </summary>
        DoNotUpdatePriceOneBay,
        /// <summary>
        /// Column widths of the listings grid of the manage-listings screen, per view.
        /// </summary>
        ShowListingsViewModel,
        LastUsedWidthOfFoldersTabItem,
        /// <summary>
        /// Column widths of the listing templates grid of the manage-listing-templates screen and
        /// of the templates grid, per view.
        /// </summary>
        SETTING_SHOW_LISTING_TEMPLATES_COLUMNS,
        ListingsGridColumnWidths
        

    }

    /// <summary>
    /// There are three groups with one running count: ProductView is 0, ExportProducts is 6,
    /// ExportProductsNameMapper is 10 and ExportSalesNameMapper is 13.
    /// </summary>
    public enum ViewTypeEnum
    {
        ProductView,
        ListingTemplateView,
        ListingView,
        TransactionView,
        AmznTransactionView,
        ShopifyProductsView,

        /// <summary>
        /// These are the same four kinds, in the same order, as the name-mapper group, so each
        /// mapper value is its export value plus four.
        /// </summary>
        ExportProducts,
        ExportListingTemplates,
        ExportListings,
        ExportSales,

        ExportProductsNameMapper,
        ExportListingTemplatesNameMapper,
        ExportListingsNameMapper,
        ExportSalesNameMapper,

        CreateListingWindowState,
        CreateListingDlg
    }
}
