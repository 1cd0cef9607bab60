/*
 * Refreshes the locally stored copy of eBay listings, one item ID at a time, using the GetItem
 * API. RefreshSpecifiedListings loads the seller accounts once per call and checks whether any
 * Twitter accounts exist. It then decides for each item whether a fetch is needed, picks the site,
 * calls GetItem, and passes a successful response to ProcessGetItemResponse. That step fetches
 * seller profiles missing from the database, saves the listing with product data carried over, and
 * may post to Twitter. The counters NumImported and NumInError and the seller-account table are
 * instance state that every refresh call resets.
 */
namespace Main.UseCaseHandlers
{
    using Common;
    using eBayAPIManager;
    using ebaySvc = eBayAPIManager.ebaySvc;
    using Main.DataObject;
    using Main.ViewModel;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Common;

    /// <summary>
    /// Drives a listing refresh for a caller-supplied set of item IDs and reports the outcome
    /// through the two public counters and a merged UseCaseResponseType.
    /// </summary>
    public class RefreshListingsHelper : BaseUseCaseHandler
    {
        /// <summary>
        /// Running totals for the current refresh, reset at the start of RefreshSpecifiedListings
        /// and raised with Interlocked.Increment. Each item that is reached and completes without
        /// throwing ends up counted in exactly one of them, so their sum feeds the progress
        /// message.
        /// </summary>
        public long NumImported = 0, NumInError = 0;

        /// <summary>
        /// May be null; in that case no progress messages are shown.
        /// </summary>
        private IProgressMessageHandler _progressMessageHandler;

        /// <summary>
        /// Seller accounts loaded at the start of each refresh, used to look up the auth token and
        /// the default site for an item's eBay user.
        /// </summary>
        private DataTable _dtSellerAccounts;
        public RefreshListingsHelper(IProgressMessageHandler progressMessageHandler)
        {
            _progressMessageHandler = progressMessageHandler;
        }

        /// <summary>
        /// Keys of itemIdsToProcessInThisIteration are item IDs and values are eBay user IDs.
        /// itemIdsToProductIds is optional; when it is null, the product is taken from the existing
        /// listing row. Returns a response into which every failed API or save response has been
        /// merged.
        /// </summary>
        public UseCaseResponseType RefreshSpecifiedListings(IDictionary<string, string> itemIdsToProcessInThisIteration,
            IDictionary<string, long> itemIdsToProductIds, bool forceRefresh, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            UseCaseResponseType useCaseResponse = new UseCaseResponseType();
            _dtSellerAccounts = DbManager.GetAllSellerAccounts(true, dbConnection, dbTransaction);
            // Counters restart at zero so a reused helper reports only this call's items.
            NumImported = 0;
            NumInError = 0;

            HashSet<string> itemsAlreadyProcessed = new HashSet<string>();

            // These timestamps are overwritten around each GetItem call, only to log its duration.
            DateTime beforeGetItems = DateTime.UtcNow;
            DateTime afterGetItems = DateTime.UtcNow;


            bool disablePostToFB = false;
            DataTable dtFB = DbManager.GetAllFacebookAccounts(dbConnection, dbTransaction);
            if (dtFB == null || dtFB.Rows.Count == 0)
            {
                disablePostToFB = true;
            }

            // With no Twitter accounts configured, posting is switched off for every item in this
            // run, and SendToTwitter returns without doing anything.
            bool disablePostToTW = false;
            DataTable dtTW = DbManager.GetAllTwitterAccounts(dbConnection, dbTransaction);
            if (dtTW == null || dtTW.Rows.Count == 0)
            {
                disablePostToTW = true;
            }

            foreach (var itemID in itemIdsToProcessInThisIteration.Keys)
            {
                // Checked before each item, so a shutdown stops the refresh between items; items
                // not yet reached are left out of both counters.
                if (MainWindowViewModel.ShutdownInitiated)
                {
                    break;
                }

                // Gives other ready threads a chance to run between items.
                System.Threading.Thread.Yield();

                if (_progressMessageHandler != null)
                {
                    // The count is taken before the current item is handled. For example, after 3
                    // of 10 items it shows "Imported 3/10" while the fourth is in progress, and
                    // items in error are included in that 3.
                    _progressMessageHandler.ShowProgressMessage(
                        new InfoMessageType(string.Format("Imported {0}/{1} listings", NumImported + NumInError, itemIdsToProcessInThisIteration.Count)));
                }

                itemsAlreadyProcessed.Add(itemID);
                if (itemID.StartsWith("WL-"))
                {
                    //This will be a very rare case - We are in the middle of uploading this item to eBay - skip it
                    System.Threading.Interlocked.Increment(ref NumImported);
                    continue;
                }

                bool isItemDBRefreshRequired = false;

                // A forced refresh fetches every item; otherwise only items not yet in the
                // database are fetched.
                if (forceRefresh)
                {
                    isItemDBRefreshRequired = true;
                }
                else
                {
                    isItemDBRefreshRequired = !DbManager.IsItemInDb(itemID, dbConnection, dbTransaction);
                }

                if (!isItemDBRefreshRequired)
                {
                    // Already stored and not forced: counted as imported without any API call.
                    System.Threading.Interlocked.Increment(ref NumImported);
                    continue;
                }

                string eBayUserId = itemIdsToProcessInThisIteration[itemID];

                DataRow drow = DbManager.GetSellerAccountDataRow(_dtSellerAccounts, eBayUserId);
                // No matching seller account means no token to call eBay with, so the item is
                // counted as an error and no message is added to the response.
                if (drow == null)
                {
                    System.Threading.Interlocked.Increment(ref NumInError);
                    continue;
                }
                // Each item gets its own API manager built from that account's auth token.
                eBayAPIManagerType apiManager = ApiManager.CreateInstanceWithAuthToken(drow["eBayAuthToken"] as string, eBayUserId);

                string siteStr = drow["Site"] as string;
                // Enum.Parse throws if the account's Site value is null or is not a SiteCodeType
                // name, which ends the whole refresh.
                ebaySvc.SiteCodeType siteCode = (ebaySvc.SiteCodeType)Enum.Parse(typeof(ebaySvc.SiteCodeType), siteStr);

                DataTable listingTable = DbManager.GetListingByeBayItemID(itemID, dbConnection, dbTransaction);
                // A site stored on an existing listing takes priority over the account's site when
                // it is a defined SiteCodeType name. For example, with account site "US" and
                // stored listing site "UK", GetItem is called against "UK"; an unrecognised stored
                // value keeps "US".
                if (listingTable != null && listingTable.Rows.Count > 0)
                {
                    string siteOlder = listingTable.Rows[0]["Site"] as string;
                    if (siteOlder != null && Enum.IsDefined(typeof(ebaySvc.SiteCodeType), siteOlder))
                    {
                        siteCode = (ebaySvc.SiteCodeType)Enum.Parse(typeof(ebaySvc.SiteCodeType), siteOlder);
                    }
                }
                beforeGetItems = DateTime.UtcNow;
                MyApiResponseType apiResponse = apiManager.GetItem(siteCode, itemID, false, true, true, true);
                afterGetItems = DateTime.UtcNow;

                LogManager.LogInfo("GetItem API took " + (afterGetItems - beforeGetItems).TotalSeconds + " secs");
                // The cast yields null when the payload is not a GetItemResponseType.
                var getItemResponse = apiResponse.ApiResponse as ebaySvc.GetItemResponseType;
                if (!apiResponse.IsSuccessful())
                {
                    //Check if it still exists on our database
                    if (apiResponse.ApiResponse != null)
                    {
                        // Only a response with exactly one error, and that error's code equal to
                        // "17", changes the database. Then a stored listing whose status is blank
                        // or Active is marked Completed and saved. Any other error leaves the
                        // stored listing as it is.
                        if (getItemResponse.Errors != null && getItemResponse.Errors.Length == 1 && getItemResponse.Errors[0].ErrorCode == "17")
                        {
                            DataTable dt = DbManager.GetListingByeBayItemID(itemID, dbConnection, dbTransaction);
                            if (dt != null && dt.Rows.Count > 0)
                            {
                                string lstatus = dt.Rows[0]["ListingStatus"] as string;

                                if (string.IsNullOrWhiteSpace(lstatus) || lstatus.Equals(ebaySvc.ListingStatusCodeType.Active.ToString()))
                                {
                                    dt.Rows[0]["ListingStatus"] = ebaySvc.ListingStatusCodeType.Completed.ToString();
                                    DbManager.SaveChanges(dt, DatabaseManager.TableNamesEnum.Listing.ToString(), dbConnection, dbTransaction, "");
                                }
                            }
                        }
                    }
                    // Whatever the error, it is merged into the result and the item is counted as
                    // an error.
                    useCaseResponse.MergeResponse(apiResponse);
                    System.Threading.Interlocked.Increment(ref NumInError);
                    continue;
                }

                // If eBay returns an item whose ID differs from the one requested, nothing is
                // saved, but the item is still counted as imported.
                if (getItemResponse.Item.ItemID != itemID)
                {
                    System.Threading.Interlocked.Increment(ref NumImported);
                    continue;
                }

                ProcessGetItemResponseAsync(eBayUserId, itemID, getItemResponse, itemIdsToProductIds, useCaseResponse, disablePostToFB, disablePostToTW, dbConnection, dbTransaction);

            }
            return useCaseResponse;
        }

        /// <summary>
        /// Calls ProcessGetItemResponse directly on the current thread and returns when it
        /// finishes.
        /// </summary>
        private void ProcessGetItemResponseAsync(string eBayUserId, string itemID, ebaySvc.GetItemResponseType getItemResponse,
            IDictionary<string, long> itemIdsToProductIds, UseCaseResponseType useCaseResponse, bool disablePostToFB, bool disablePostToTW,
            DbConnection dbConnection, DbTransaction dbTransaction)
        {
            ProcessGetItemResponse(eBayUserId, itemID, getItemResponse, itemIdsToProductIds, useCaseResponse, disablePostToFB, disablePostToTW, dbConnection, dbTransaction);
        }

        /// <summary>
        /// Runs three steps in order for one fetched item: fetch missing seller profiles, save the
        /// listing, then post to Twitter.
        /// </summary>
        private void ProcessGetItemResponse(string eBayUserId, string itemID, ebaySvc.GetItemResponseType getItemResponse,
                        IDictionary<string, long> itemIdsToProductIds, UseCaseResponseType useCaseResponse, bool disablePostToFB, bool disablePostToTW,
                        DbConnection dbConnection, DbTransaction dbTransaction)
        {
            bool changesFoundInProfiles = CheckAndRefreshProfiles(eBayUserId, getItemResponse, dbConnection, dbTransaction);
            // When any profile was fetched, the cached profiles are reloaded before the listing is
            // saved.
            if (changesFoundInProfiles)
            {
                CachedDataType.CacheAllProfiles();
            }

            SaveItemInDb(eBayUserId, itemID, getItemResponse, itemIdsToProductIds, useCaseResponse, dbConnection, dbTransaction);

            // This runs whether or not SaveItemInDb succeeded, because a failed save only returns
            // from that method.
            SendToTwitter(itemID, disablePostToTW);
        }

        /// <summary>
        /// Builds a SaveListingUseCaseHandler from the fetched item plus values kept locally on the
        /// product and the existing listing, saves it, updates the counters, and may queue an
        /// auto-list duplicate.
        /// </summary>
        private void SaveItemInDb(string eBayUserId, string itemID, ebaySvc.GetItemResponseType getItemResponse, IDictionary<string, long> itemIdsToProductIds,
                    UseCaseResponseType useCaseResponse, DbConnection dbConnection, DbTransaction dbTransaction)
        {
            DataTable listing = DbManager.GetListingByeBayItemID(itemID, dbConnection, dbTransaction);
            // When no listing exists under the eBay item ID, an ApplicationData value starting
            // with "WL-" is used as the lookup key instead. This lets a newly uploaded item match
            // the row stored under that key.
            if (listing == null || listing.Rows.Count == 0)
            {
                //Check if the application data has our prefix
                if (!string.IsNullOrWhiteSpace(getItemResponse.Item.ApplicationData) && getItemResponse.Item.ApplicationData.StartsWith("WL-"))
                {
                    //Get back the item id using the application data
                    listing = DbManager.GetListingByeBayItemID(getItemResponse.Item.ApplicationData, dbConnection, dbTransaction);
                }
            }


            DateTime statTime = DateTime.UtcNow;

            // Falls back to the current UTC time when the response carries no timestamp.
            DateTime eBayLastModifiedTime = DateTime.UtcNow;

            if (getItemResponse.TimestampSpecified)
            {
                eBayLastModifiedTime = getItemResponse.Timestamp;
            }

            // These defaults are what gets saved when there is no product or the product row is
            // missing: zero IDs and costs, null optional IDs, and empty or null text.
            long productId = 0;
            decimal avgUnitCost = 0;
            long? consignorId = null;
            long? consignorPolicyId = null;
            long? adTemplateId = null;

            string CFNAmesandValues = string.Empty;
            string storageLocationBin = string.Empty;
            bool trackInventory = false;
            bool isObsolete = false;
            string ASIN = null;
            string MFG = null;
            string AmznTitle = null;
            string AmznDescription = null;
            string Bullet1 = null;
            string Bullet2 = null;
            string Bullet3 = null;
            string Bullet4 = null;
            string Bullet5 = null;
            string Platinum1 = null;
            string Platinum2 = null;
            string Platinum3 = null;
            string Platinum4 = null;
            string Platinum5 = null;
            string Keyword1 = null;
            string Keyword2 = null;
            string Keyword3 = null;
            string Keyword4 = null;
            string Keyword5 = null;
            string GenericKeywords = null;

            // When a map is supplied, only the map is used; TryGetValue leaves productId at 0 for
            // a missing key, even if the stored listing has a product.
            if (itemIdsToProductIds != null)
            {
                itemIdsToProductIds.TryGetValue(getItemResponse.Item.ItemID, out productId);
            }
            else
            {
                if (listing != null && listing.Rows.Count > 0)
                {
                    productId = Convert.ToInt64(listing.Rows[0]["ProductID"]);
                }
            }

            // Product fields are copied only for a positive product ID with an existing product
            // row.
            if (productId > 0)
            {
                DataTable dtProduct = DbManager.GetProductByID(productId, dbConnection, dbTransaction);
                if (dtProduct != null && dtProduct.Rows.Count > 0)
                {
                    System.Data.DataRow row = dtProduct.Rows[0];
                    // Each nullable column is read only when it is not DBNull, so a database NULL
                    // keeps the default set above.
                    if (row["AverageUnitCost"] != System.DBNull.Value)
                    {
                        avgUnitCost = Convert.ToDecimal(row["AverageUnitCost"]);
                    }

                    if (row["ConsignorID"] != System.DBNull.Value)
                    {
                        consignorId = Convert.ToInt64(row["ConsignorID"]);
                    }

                    if (row["ConsignorPolicyID"] != System.DBNull.Value)
                    {
                        consignorPolicyId = Convert.ToInt64(row["ConsignorPolicyID"]);
                    }

                    if (row["AdTemplateID"] != System.DBNull.Value)
                    {
                        adTemplateId = Convert.ToInt64(row["AdTemplateID"]);
                    }

                    if (row["StorageLocationBin"] != System.DBNull.Value)
                    {
                        storageLocationBin = Convert.ToString(row["StorageLocationBin"]);
                    }

                    trackInventory = Convert.ToBoolean(row["TrackInventory"]);
                    isObsolete = Convert.ToBoolean(row["IsObsolete"]);
                    if (row["ASIN"] != System.DBNull.Value)
                    {
                        ASIN = Convert.ToString(row["ASIN"]);
                    }
                    if (row["MFG"] != System.DBNull.Value)
                    {
                        MFG = Convert.ToString(row["MFG"]);
                    }
                    if (row["AmznTitle"] != System.DBNull.Value)
                    {
                        AmznTitle = Convert.ToString(row["AmznTitle"]);
                    }
                    if (row["AmznDescription"] != System.DBNull.Value)
                    {
                        AmznDescription = Convert.ToString(row["AmznDescription"]);
                    }
                    if (row["Bullet1"] != System.DBNull.Value)
                    {
                        Bullet1 = Convert.ToString(row["Bullet1"]);
                    }
                    if (row["Bullet2"] != System.DBNull.Value)
                    {
                        Bullet2 = Convert.ToString(row["Bullet2"]);
                    }
                    if (row["Bullet3"] != System.DBNull.Value)
                    {
                        Bullet3 = Convert.ToString(row["Bullet3"]);
                    }
                    if (row["Bullet4"] != System.DBNull.Value)
                    {
                        Bullet4 = Convert.ToString(row["Bullet4"]);
                    }
                    if (row["Bullet5"] != System.DBNull.Value)
                    {
                        Bullet5 = Convert.ToString(row["Bullet5"]);
                    }
                    if (row["Platinum1"] != System.DBNull.Value)
                    {
                        Platinum1 = Convert.ToString(row["Platinum1"]);
                    }
                    if (row["Platinum2"] != System.DBNull.Value)
                    {
                        Platinum2 = Convert.ToString(row["Platinum2"]);
                    }
                    if (row["Platinum3"] != System.DBNull.Value)
                    {
                        Platinum3 = Convert.ToString(row["Platinum3"]);
                    }
                    if (row["Platinum4"] != System.DBNull.Value)
                    {
                        Platinum4 = Convert.ToString(row["Platinum4"]);
                    }
                    if (row["Platinum5"] != System.DBNull.Value)
                    {
                        Platinum5 = Convert.ToString(row["Platinum5"]);
                    }
                    if (row["Keyword1"] != System.DBNull.Value)
                    {
                        Keyword1 = Convert.ToString(row["Keyword1"]);
                    }
                    if (row["Keyword2"] != System.DBNull.Value)
                    {
                        Keyword2 = Convert.ToString(row["Keyword2"]);
                    }
                    if (row["Keyword3"] != System.DBNull.Value)
                    {
                        Keyword3 = Convert.ToString(row["Keyword3"]);
                    }
                    if (row["Keyword4"] != System.DBNull.Value)
                    {
                        Keyword4 = Convert.ToString(row["Keyword4"]);
                    }
                    if (row["Keyword5"] != System.DBNull.Value)
                    {
                        Keyword5 = Convert.ToString(row["Keyword5"]);
                    }
                    if (row["GenericKeywords"] != System.DBNull.Value)
                    {
                        GenericKeywords = Convert.ToString(row["GenericKeywords"]);
                    }
                }
            }

            string notes = string.Empty;
            long? ruleId = null;
            bool autoList = false;
            long autoListedID = 0;
            // Custom field values and the auto-list settings come from the existing listing row,
            // if one was found.
            if (listing != null && listing.Rows.Count > 0)
            {
                if (listing.Rows[0]["CFNamesAndValues"] != System.DBNull.Value)
                {
                    CFNAmesandValues = Convert.ToString(listing.Rows[0]["CFNamesAndValues"]);
                }
                notes = listing.Rows[0]["Notes"] as string;

                long listingId = Convert.ToInt64(listing.Rows[0]["ListingID"]);

                ruleId = null;
                DataTable listingRuleTable = DbManager.GetListingRuleByListingID(listingId, dbConnection, dbTransaction);
                if (listingRuleTable != null && listingRuleTable.Rows.Count > 0)
                {
                    ruleId = Convert.ToInt64(listingRuleTable.Rows[0]["RuleID"]);
                }

                // AutoListedID stays 0 when the column is DBNull, which makes the auto-list check
                // below treat the listing as not yet duplicated.
                autoList = Convert.ToBoolean(listing.Rows[0]["AutoList"]);
                if (listing.Rows[0]["AutoListedID"] != System.DBNull.Value)
                {
                    autoListedID = Convert.ToInt64(listing.Rows[0]["AutoListedID"]);
                }
            }

            var useCaseSave = new SaveListingUseCaseHandler(
                                        getItemResponse.Item,
                                        eBayLastModifiedTime,
                                        productId,
                                        avgUnitCost,
                                        consignorId,
                                        consignorPolicyId,
                                        adTemplateId, CFNAmesandValues, storageLocationBin, trackInventory, isObsolete, ASIN, null, MFG, AmznTitle, AmznDescription, Bullet1, Bullet2, Bullet3, Bullet4, Bullet5, Platinum1, Platinum2, Platinum3, Platinum4, Platinum5, Keyword1, Keyword2, Keyword3, Keyword4, Keyword5, GenericKeywords);
            // The save uses the same connection and transaction as the rest of the refresh.
            UseCaseResponseType response = useCaseSave.Save(dbConnection, dbTransaction);

            DateTime endTime = DateTime.UtcNow;

            LogManager.LogInfo("SaveItemInDb()  took " + (endTime - statTime).TotalSeconds + " secs");

            // A failed save is merged into the caller's response and counted as an error, and the
            // auto-list step is skipped.
            if (!response.IsSuccessful())
            {
                useCaseResponse.MergeResponse(response);

                System.Threading.Interlocked.Increment(ref NumInError);
                return;
            }

            System.Threading.Interlocked.Increment(ref NumImported);
            Console.WriteLine("NumImported: " + NumImported);

            // A duplicate is requested only for listings flagged AutoList whose AutoListedID is
            // not positive, for example AutoList true with AutoListedID 0. The listing is read
            // again by item ID so the row just saved is used.
            if (autoList && autoListedID <= 0)
            {
                listing = DbManager.GetListingByeBayItemID(itemID, dbConnection, dbTransaction);
                // A failed duplicate is reported without stopping the rest of the refresh.
                try
                {
                    BLManager.DuplicateSpecifiedListingForAutoList(Convert.ToInt64(listing.Rows[0]["ListingID"]));
                }
                catch (Exception ex)
                {
                    useCaseResponse.AddExceptionMessage(ex);
                }
            }
        }

        /// <summary>
        /// Reads the payment, shipping and return profile IDs from the item, using 0 for any
        /// profile that is absent or not marked as specified. Returns false without querying when
        /// the item or its SellerProfiles is null; otherwise it returns whether any profile had to
        /// be fetched.
        /// </summary>
        private static bool CheckAndRefreshProfiles(string eBayUserId, ebaySvc.GetItemResponseType getItemResponse, DbConnection dbConnection, DbTransaction dbTransaction)
        {
            if (getItemResponse.Item != null && getItemResponse.Item.SellerProfiles != null)
            {
                long paymentProfileID = 0, shippingProfileID = 0, returnProfileID = 0;
                if (getItemResponse.Item.SellerProfiles.SellerPaymentProfile != null &&
                        getItemResponse.Item.SellerProfiles.SellerPaymentProfile.PaymentProfileIDSpecified)
                {
                    paymentProfileID = getItemResponse.Item.SellerProfiles.SellerPaymentProfile.PaymentProfileID;
                }
                if (getItemResponse.Item.SellerProfiles.SellerShippingProfile != null &&
                        getItemResponse.Item.SellerProfiles.SellerShippingProfile.ShippingProfileIDSpecified)
                {
                    shippingProfileID = getItemResponse.Item.SellerProfiles.SellerShippingProfile.ShippingProfileID;
                }
                if (getItemResponse.Item.SellerProfiles.SellerReturnProfile != null &&
                        getItemResponse.Item.SellerProfiles.SellerReturnProfile.ReturnProfileIDSpecified)
                {
                    returnProfileID = getItemResponse.Item.SellerProfiles.SellerReturnProfile.ReturnProfileID;
                }
                return RefreshProfilesIfRequired(eBayUserId, getItemResponse.Item.Site, paymentProfileID, shippingProfileID, returnProfileID, dbConnection, dbTransaction);
            }
            return false;
        }

        /// <summary>
        /// Looks up each of the three profiles for this seller and site and collects the IDs whose
        /// lookup returned an empty table; a null table is not treated as missing. For example, if
        /// payment is found but shipping and return are not, one call fetches both of those IDs and
        /// true is returned. When nothing is missing, no API call is made.
        /// </summary>
        private static bool RefreshProfilesIfRequired(string eBayUserID, ebaySvc.SiteCodeType siteCode, long paymentProfileID, long shippingProfileID, long returnProfileID, DbConnection dbConnection, DbTransaction dbTransaction)
        {
            var listOfToBeFetchedIds = new List<long>();
            DataTable table = DbManager.GetPaymentProfileByID(siteCode, paymentProfileID, eBayUserID, dbConnection, dbTransaction);
            if (table != null && table.Rows.Count == 0)
            {
                listOfToBeFetchedIds.Add(paymentProfileID);
            }
            table = DbManager.GetShippingProfileByID(siteCode, shippingProfileID, eBayUserID, dbConnection, dbTransaction);
            if (table != null && table.Rows.Count == 0)
            {
                listOfToBeFetchedIds.Add(shippingProfileID);
            }
            table = DbManager.GetReturnPolicyProfileByID(siteCode, returnProfileID, eBayUserID, dbConnection, dbTransaction);
            if (table != null && table.Rows.Count == 0)
            {
                listOfToBeFetchedIds.Add(returnProfileID);
            }
            if (listOfToBeFetchedIds.Count == 0)
            {
                return false;
            }

            GetSellerProfilesUseCaseHandler handler = new GetSellerProfilesUseCaseHandler();
            handler.GetSellerProfilesForSeller(eBayUserID, siteCode, listOfToBeFetchedIds.ToArray(), null);
            return true;
        }

        private static void SendToTwitter(string itemID, bool disablePostToTW)
        {
            // Posts only when Twitter accounts exist and GetSystemSuccessfullyConfiguredMessage
            // returns null or whitespace. The message returned by BLManager.SendToTwitter is not
            // inspected; only the call's duration is logged.
            if (!disablePostToTW && string.IsNullOrWhiteSpace(MainWindowViewModel.Instance.GetSystemSuccessfullyConfiguredMessage()))
            {
                AbstractMessageType message;
                DateTime beforeTW = DateTime.UtcNow;
                BLManager.SendToTwitter(itemID, out message);
                DateTime afterTW = DateTime.UtcNow;
                LogManager.LogInfo("SendToTwitter()  took " + (afterTW - beforeTW).TotalSeconds + " secs");
            }
        }
    }
}
