/*
 * Identifies the optional features, from bulk operations to inventory labels. Values are
 * positional from zero, so BulkOperations is 0 and InventoryLabels is 13.
 */
namespace Main
{
    public enum FeatureIDEnum
    {
        BulkOperations,
        UserDefinedFolders,
        CustomFields,
        ADTemplates,
        ListingTemplates,
        ListingAndFeedbackAutomationRules,
        ManageListingsUsingFlatFiles,
        SalesPromotion,
        ConsignorModule,
        SocialMediaIntegration,
        CustomDataExportAsFlatFilesForOtherECommerceSites,
        ShowPotentialDuplicateListings,
        WLScheduling,
        InventoryLabels
    }
}
