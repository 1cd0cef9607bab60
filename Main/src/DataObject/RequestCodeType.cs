/*
 * Names the kinds of background request, from importing listings and refreshing eBay data to
 * running automation rules, leaving feedback and backing up the database. Underlying values are
 * positional, so inserting a member shifts the number of every member after it.
 */
namespace Main.DataObject
{
    public enum RequestCodeType
    {        
        ImportListingsForTheWeek,
        ImportBestOffers,
        RefreshFees,
        RefreshFeedbackReceived,
        GetUserPreferences,
        GetSellerProfiles,
        RefreshStore,
        RefresheBayDetails,
        RefreshCategories,
        RefreshCategorySpecifics,
        RefreshDescriptionTemplates,
        RefreshCompatibilitiesSearchNamesAndValues,
        RefreshCharities,
        ExecuteAutomationRules,
        RefreshListings,
        RefreshOrders,
        ClearOldMessages,
        LeaveAutomaticFeedback,
        BackupDatabase,
        RefreshFeesForTheWeek,

        RefreshNotPaidOrNotShippedSales,
        RefreshPromotionalSaleDetails,
    }
}
