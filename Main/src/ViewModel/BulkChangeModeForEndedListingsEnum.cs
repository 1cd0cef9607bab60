/*
 * How a bulk change treats ended listings: skip, duplicate and save, duplicate and submit, or
 * relist.
 */
namespace Main.ViewModel
{
    enum BulkChangeModeForEndedListingsEnum { DoNoProcessEndedListings, DuplicateAndSave, DuplicateAndSubmitToeBay, Relist };
}
