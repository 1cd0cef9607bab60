using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Common;
using eBayAPIManager;
using eBayAPIManager.ebaySvc;
using Main.DataObject;
using Main.DatabaseManager;
using Main.UseCaseHandlers;

namespace Main.ViewModel
{
    /// <summary>
    /// Contains Business Logic manager methods (static)
    /// </summary>
    public partial class BLManager : BaseViewModel
    {
        /// <summary>
        /// On return, Message null means no error was reported. Each group of fields is written
        /// only when it differs from its Original value, so an unedited row causes no database
        /// write.
        /// </summary>
        internal static void SaveChangesToTransactionRow(SaleReportItemDO saleReportItemDO,
            out AbstractMessageType Message)
        {
            Message = null;

            if (saleReportItemDO == null)
            {
                return;
            }

            // All three checks run before the connection opens, so a negative cost writes nothing
            // at all.
            if (saleReportItemDO.ItemCost < 0)
            {
                Message = new ErrorMessageType("Item Cost cannot be negative.");
                return;
            }
            if (saleReportItemDO.CMP_HandlingCostToSeller < 0)
            {
                Message = new ErrorMessageType("Handling cost cannot be negative.");
                return;
            }
            if (saleReportItemDO.CMP_ShippingCostToSeller < 0)
            {
                Message = new ErrorMessageType("Shipping cost cannot be negative.");
                return;
            }            
            
            // trn stays null, and nothing here rolls back an earlier block when a later one fails.
            // The blocks run in order: cost/consignor-paid, then order costs, then consignor IDs.
            // A return in an earlier block skips the later ones.
            using (DbConnection cn = DbManager.GetConnection(true))
            using (DbTransaction trn = null)
            {
                if ((saleReportItemDO.ItemCost != saleReportItemDO.OriginalItemCost) ||
                    (saleReportItemDO.IsConsignorPaid != saleReportItemDO.OriginalIsConsignorPaid))
                {
                    try
                    {
                        DataTable dt = DbManager.GetTransactionByOrderLineItemID(
                            saleReportItemDO.OrderLineItemID, cn, trn);
                        if (dt != null && dt.Rows.Count > 0)
                        {
                            if(saleReportItemDO.ItemCost !=
                               saleReportItemDO.OriginalItemCost)
                                dt.Rows[0]["ItemCost"] = 
                                    Math.Round(Convert.ToDecimal(saleReportItemDO.ItemCost), 2);
                            if (saleReportItemDO.IsConsignorPaid !=
                               saleReportItemDO.OriginalIsConsignorPaid)
                                dt.Rows[0]["IsConsignorPaid"] = 
                                   saleReportItemDO.IsConsignorPaid;

                            DbManager.SaveChanges(dt, TableNamesEnum.Transactions.ToString(), cn, trn);                        
                        }
                    }
                    catch (Exception )
                    {
                        Message = new ErrorMessageType(
                            "Database error: Could not update Item Cost and/or Consignor Paid Status for this transaction. Please try again later.");
                        return;
                    }
                }
                if ((saleReportItemDO.CMP_HandlingCostToSeller != saleReportItemDO.Original_CMP_HandlingCostToSeller) ||
                    (saleReportItemDO.CMP_ShippingCostToSeller != saleReportItemDO.Original_CMP_ShippingCostToSeller))
                {
                    try
                    {
                        DataTable dt = DbManager.GetOrderByID(saleReportItemDO.OrderID, cn, trn);
                        // A missing order ends the method here, so any consignor or policy change
                        // in this edit is not saved.
                        if (dt == null || dt.Rows.Count == 0)
                        {
                            Message = new ErrorMessageType("Order not found in database.");
                            return;
                        }

                        var drOrder = dt.Rows[0];
                        drOrder["ActualHandlingCost"] = saleReportItemDO.CMP_HandlingCostToSeller;
                        drOrder["ActualShippingCost"] = saleReportItemDO.CMP_ShippingCostToSeller;

                        if (!DbManager.SaveChanges(dt, TableNamesEnum.Orders.ToString()))
                            Message = new ErrorMessageType(
                                "Database error: Could not update handling / shipping costs. Please try again later.");

                        // Order-level handling and shipping costs feed the computed fields of
                        // every transaction in the order, so all of them are recalculated after
                        // the order row changes.
                        DbManager.UpdateAllComputedFieldsForTransactionsOfOrder(
                            Convert.ToString(drOrder["OrderID"]), cn, trn);
                    }
                    catch (Exception )
                    {
                        Message = new ErrorMessageType(
                            "Database error: Could not update handling / shipping costs. Please try again later.");
                        return;
                    }
                }

                // These calls sit outside any try block, so a database error here reaches the
                // caller instead of becoming a Message. Transaction and listing are both updated
                // so they carry the same consignor.
                if (saleReportItemDO.OriginalConsignorID != saleReportItemDO.ConsignorID)
                {
                    DbManager.UpdateConsignorIDForTransaction(saleReportItemDO.OrderLineItemID,
                                                              saleReportItemDO.ConsignorID, cn, trn);
                    DbManager.UpdateConsignorIDForListing(saleReportItemDO.ItemID, saleReportItemDO.ConsignorID, cn, trn);
                }
                if (saleReportItemDO.OriginalConsignorPolicyID != saleReportItemDO.ConsignorPolicyID)
                {
                    DbManager.UpdateConsignorPolicyIDForTransaction(saleReportItemDO.OrderLineItemID,
                                                                    saleReportItemDO.ConsignorPolicyID, cn, trn);
                    DbManager.UpdateConsignorPolicyIDForListing(saleReportItemDO.ItemID,
                                                                saleReportItemDO.ConsignorPolicyID, cn, trn);
                }
            }
        }

        /// <summary>
        /// This method can recover from occational WL sales db update/transaction creation failure
        /// </summary>
        internal static void RefreshSalesThatHaveOrderButNoTransaction()
        {
            DataTable dt = DbManager.GetOrderIDsForOrdersWithNoTransaction();
            if (dt == null || dt.Rows.Count == 0)
                return;

            // One handler serves every order. An exception from ImportOrder is not caught here and
            // stops the rest of the list.
            var useCase = new ImportOrdersUseCaseHandler();
            foreach (DataRow dr in dt.Rows)
            {
                string orderID = dr["OrderID"] as string;
                LogManager.LogDebug("RefreshSalesThatHaveOrderButNoTransaction()-> Importing Order ID: " + orderID);
                useCase.ImportOrder(orderID, null);
            }
        }

        /// <summary>
        /// Follows RevisedFromProductID back until a product is missing or its link is null or 0.
        /// For example, 30 revised from 20, revised from 10 with no link, returns 10. An ID with no
        /// row is returned unchanged. The chain must end, because the loop has no limit of its own.
        /// </summary>
        internal static long FindRootProduct(long productID)
        {
            long curProductID = productID;
            while(true)
            {
                DataTable dt = DbManager.GetProductByID(curProductID);
                if (dt == null || dt.Rows.Count == 0)
                    break;

                if (dt.Rows[0]["RevisedFromProductID"] == DBNull.Value)
                    break;

                long tmpProductID = Convert.ToInt64(dt.Rows[0]["RevisedFromProductID"]);
                if (tmpProductID == 0)
                    break;

                curProductID = tmpProductID;
            }

            return curProductID;
        }

        /// <summary>
        ///  We make the vast majority of sale transaction records by Import Sales feature, which well may execute
        /// during the time when the buyer was on the listing. In the case of that active listing is on multiple 
        /// listing with our system, some other WL seller could make multiple quantity purchases, thus driving the
        /// flagging number down to 0 by eBay revise / relist APIs. It is because of this potential problem, WL
        /// client performing refreshing flagging count for the active lising(s) periodically.
        /// </summary>
        /// <param name="maxListingsToFetch"></param>
        internal static void FlagActiveListings(long maxListingsToFetch = 1)
        {
            DataTable dt = DbManager.GetActiveListingsYetToFlag(maxListingsToFetch);
            if (dt == null || dt.Rows.Count == 0)
                return;            

            foreach (DataRow drListing in dt.Rows)
            {
                // Shutdown is checked between listings, never in the middle of a revise.
                if (MainWindowViewModel.ShutdownInitiated)
                    break;

                try
                {
                    // An exception leaves this listing marked unflagged and the loop moves on to
                    // the next one.
                    FlagActiveListing(drListing);
                }
                catch (Exception )
                {
                    
                }
            }
        }

        /// <summary>
        /// Enum.Parse throws for a Site value that is not a SiteCodeType name, and Rows[0] throws
        /// when no seller row exists. Both reach the caller's catch before the listing is marked
        /// flagged.
        /// </summary>
        private static void FlagActiveListing(DataRow drListing)
        {
            if (drListing == null)
                return;

            string eBayUserID = drListing["eBayUserID"] as string;
            string site = drListing["Site"] as string;
            var siteCode = (SiteCodeType) Enum.Parse(typeof (SiteCodeType), site);

            DataTable dtSeller = DbManager.GetSellerAccountByUserID(eBayUserID);
            string eBayAuthToken = dtSeller.Rows[0]["eBayAuthToken"] as string;
            eBayAPIManagerType apiManager = ApiManager.CreateInstanceWithAuthToken(eBayAuthToken, eBayUserID);

            // Note: Flagging is nothing but adding WL logo text at the end of the listing description
            // Also - we only want to enable flagging for fixed price ones - I have not coded for auction ones.
            var itemType = new ItemType();
            itemType.ItemID = drListing["eBayItemID"] as string;
            itemType.Description =
                "<CENTER><a href='http://www.listingtool.example' title='DordaNix - Home Page' target='_blank'>" +
                "<img src='http://listingtool.example/images/PoweredByLogo.png' border='0' align='absbottom' alt='Powered by DordaNix' longdesc='DordaNix - The Ultimate eBay Listing Tool'/><br/>" +
                "DordaNix - The Ultimate eBay Listing Tool</a></CENTER>";
            // Append mode means only the banner text is sent, and eBay adds it after the existing
            // description instead of replacing it.
            itemType.DescriptionReviseMode = DescriptionReviseModeCodeType.Append;
            itemType.DescriptionReviseModeSpecified = true;

            apiManager.ReviseItem(itemType, siteCode, null, false, MainWindowViewModel.Instance.DoNotUpdatePriceOneBay);
            DbManager.UpdateListingFlaggedStatus(Convert.ToInt64(drListing["ListingID"]), true);
        }

        /// <summary>
        /// This is for adding dordanix logo in the listing that was just imported. Ideally 
        /// we could add wl logo before the "real" listing is performed, but there are reasons we can't.
        /// I don't think WL scanning will find the item that was just listed 1-2 minutes ago - so that's why
        /// we have this method.
        /// Note - removing dordanix logo from non-WL listings are done in 2 different methods -- scheduled servie offering
        /// (where the code is in the loop of scanning all active non wl listings), and here in listing import stage.
        /// In saleScan, we could not disable / remove wl logo from non-wl sale altogether because a WL seller may be in serious
        /// amount of bulk sale (multi listings), thus would prefer to leave the wl footpring intact. 
        /// </summary>
        /// <param name="drListing"></param>
        internal static bool FlagListingOnImportIfNeeded(DataRow drListing)
        {
            // Returns true only when the banner revise was sent and the flagged status stored.
            // Every skip or exception gives false.
            try
            {
                if (MainWindowViewModel.StopFlagging)
                    return false;

                // The minimum gap between flaggings is enforced only while the configured-message
                // text is non-blank. Otherwise listings are flagged without throttling.
                if (!String.IsNullOrWhiteSpace(MainWindowViewModel.Instance.GetSystemSuccessfullyConfiguredMessage()))
                {
                    // We are not flagging if system is running out API limit. Dependency is flagginq > sale import > flagging.
                    // If for any reason (such as meta data import, we are flagging too fast), we are not flagging and just abort
                    // without taking any actions.
                    if ((DateTime.UtcNow - MainWindowViewModel.lastFlaggedTime).TotalSeconds <
                        MainWindowViewModel.MinElapseTimeBetweenFlaggingInSecs)
                        return false;
                }

                bool isFlagged = false;
                if (drListing["IsFlagged"] != DBNull.Value)
                    isFlagged = Convert.ToBoolean(drListing["IsFlagged"]);
                if (isFlagged)
                    return false;

                // Also - we only want to enable flagging for fixed price ones
                // - I have not coded for auction ones.
                string listingStatus = drListing["ListingStatus"] as string;
                if (listingStatus != ListingStatusCodeType.Active.ToString() || drListing["EndTime"] == DBNull.Value)
                    return false;
                // A null StartTime makes Convert throw, and the catch below turns that into false.
                DateTime startTime = Convert.ToDateTime(drListing["StartTime"]);
                if (startTime > DateTime.UtcNow)
                    return false;

                DateTime endTime = Convert.ToDateTime(drListing["EndTime"]);
                if (endTime < DateTime.UtcNow)
                    return false;

                string eBayUserID = drListing["eBayUserID"] as string;
                string site = drListing["Site"] as string;
                var siteCode = (SiteCodeType) Enum.Parse(typeof (SiteCodeType), site);

                DataTable dtSeller = DbManager.GetSellerAccountByUserID(eBayUserID);
                string eBayAuthToken = dtSeller.Rows[0]["eBayAuthToken"] as string;
                eBayAPIManagerType apiManager = ApiManager.CreateInstanceWithAuthToken(eBayAuthToken, eBayUserID);

                // Note: Flagging is nothing but adding WL logo text at the end of the listing description
                // Also - we only want to enable flagging for fixed price ones - I have not coded for auction ones.
                var itemType = new ItemType();
                itemType.ItemID = drListing["eBayItemID"] as string;
                itemType.Description =
                    "<CENTER><a href='http://www.listingtool.example' title='DordaNix - Home Page' target='_blank'>" +
                    "<img src='http://listingtool.example/images/PoweredByLogo.png' border='0' align='absbottom' alt='Powered by DordaNix' longdesc='DordaNix - The Ultimate eBay Listing Tool'/><br/>" +
                    "DordaNix - The Ultimate eBay Listing Tool</a></CENTER>";
                itemType.DescriptionReviseMode = DescriptionReviseModeCodeType.Append;
                itemType.DescriptionReviseModeSpecified = true;

                apiManager.ReviseItem(itemType, siteCode, null, false, MainWindowViewModel.Instance.DoNotUpdatePriceOneBay);
                DbManager.UpdateListingFlaggedStatusAndDateLastRefreshed(Convert.ToInt64(drListing["ListingID"]), true);
                // Set only after a successful flag, so it is what the throttle check above
                // measures against.
                MainWindowViewModel.lastFlaggedTime = DateTime.UtcNow; //Note - we are not setting event queue's time
                return true;
            }
            catch (Exception )
            {
                
            }
            return false;
        }

        /// <summary>
        /// In OrderLineItem -> Item -> Variation -> QuantityReserved means (I guess) our sales in process. For example,
        /// in a very large, multi-listing WL seller account, multiple WL sellers may make purchases [and they are in the
        /// process], driving up the QuentityReserved count remain larger than 0. Even if some of the transactions may
        /// fail during availability check, WL seller won't be notified due to bug in eBay. Thus prior to sales scan, it
        /// is imparative that listing quantities (available and reserved info) are updated OR QuantityReserved is 0.
        /// Note, when revising the variation quantity to 2, and if there is a WL seller with 1 quantity reserved for 
        /// purchase and no quantity being sold, the revise will fail. We are ok with that because the other foot is, in case the revise
        /// call success, it will make available quantity 3.
        /// </summary>
        private static void AdjustVariationQuantities(ItemType item)
        {
            if (item.Variations == null || item.Variations.Variation == null ||
                item.Variations.Variation.Length == 0)
                return;

            foreach (VariationType variation in item.Variations.Variation)
            {
                if(variation.SellingStatus != null && variation.SellingStatus.QuantitySoldSpecified)
                    variation.Quantity = variation.Quantity - variation.SellingStatus.QuantitySold;
            }
        }

        /// <summary>
        /// Create a new typical WL ad template
        /// </summary>
        internal static long CreateAdTemplateFromeBayDescription(string eBayDescription)
        {
            // Returns a template ID, or 0 when the description has no template-name marker or no
            // begin/end description markers. For example, "<!-- AdTemplate: Blue -->" gives the
            // name "Blue".
            if (eBayDescription == null)
                return 0;

            const string beginDescMarker = "<!-- AdTemplate: ";
            const string endDescMarker = " -->";
            int index = eBayDescription.IndexOf(beginDescMarker);
            if (index < 0)
                return 0;
            int index2 = eBayDescription.IndexOf(endDescMarker, index);
            if (index2 < 0)
                return 0;
            string adTempateName = eBayDescription.Substring(index + beginDescMarker.Length, 
                index2 - index - beginDescMarker.Length).Trim();
            DataTable dtTemplates = DbManager.GetAdTemplateByTitle(adTempateName);
            // A template already saved under this name is reused, and nothing new is created.
            if (dtTemplates != null && dtTemplates.Rows.Count > 0)
            {
                DataRow dr = dtTemplates.Rows[0];
                return Convert.ToInt64(dr["TemplateID"]);
            }

            // OK, we need to create a new template.
            const string beginMarker = "<!-- Begin Description -->";
            const string endMarker = "<!-- End Description -->";
            index = eBayDescription.IndexOf(beginMarker);
            if (index < 0)
                return 0;
            index2 = eBayDescription.IndexOf(endMarker);
            if (index2 < 0)
                return 0;

            string part1 = eBayDescription.Substring(0, index);
            string part2 = eBayDescription.Substring(index2 + endMarker.Length);

            // The text between the description markers, markers included, is replaced by the
            // [[Description]] placeholder. Everything before and after is kept as the template
            // body.
            string adTemplate = part1 + " [[Description]] " + part2;


            bool wasPoweredByAdded;
            adTemplate = RemovePoweredByBanners(adTemplate, out wasPoweredByAdded);
            DbManager.SaveAdTemplate(0, adTempateName, adTemplate);

            // Read back by title to get the ID the save assigned. If the re-read finds nothing,
            // the result is 0.
            dtTemplates = DbManager.GetAdTemplateByTitle(adTempateName);
            if (dtTemplates != null && dtTemplates.Rows.Count > 0)
            {
                DataRow dr = dtTemplates.Rows[0];
                return Convert.ToInt64(dr["TemplateID"]);
            }

            return 0;
        }

        internal static void RemovePoweredByWLLogoFromAllActiveListings()
        {
            string tablePrefix = BaseSQLServerDatabaseManagerType.GetTablePrefix(TableNamesEnum.Listing);
            // Restricts the listing view to listings whose start time has passed and whose end
            // time has not, in database UTC time.
            string sql = DbManager.GetListingsViewSQL(null, false)
                         + " AND " + tablePrefix + ".StartTime <= GetUTCDate() AND " + tablePrefix + ".EndTime > GetUTCDate()";

            DataTable dt = DbManager.ExecuteSelectSQL(sql); //1st QUERY WITH OUT OF SCOPE FOR LISTING SCAN by USER
            foreach(DataRow drListing in dt.Rows)
            {
                if (MainWindowViewModel.ShutdownInitiated)
                    break;

                try
                {
                    RemovePoweredByWLLogoFromActiveListing(drListing);
                }
                catch (Exception )
                {
                    
                }
            }
        }
    
        internal static void RemovePoweredByWLLogoFromActiveListing(DataRow drListing)
        {
            string eBayItemID = drListing["eBayItemID"] as string;
            if (String.IsNullOrWhiteSpace(eBayItemID) || eBayItemID.StartsWith("WL-"))
                return;

            string eBayUserID = drListing["eBayUserID"] as string;
            string site = drListing["Site"] as string;
            var siteCode = (SiteCodeType) Enum.Parse(typeof (SiteCodeType), site);

            DataTable dtSeller = DbManager.GetSellerAccountByUserID(eBayUserID);
            string eBayAuthToken = dtSeller.Rows[0]["eBayAuthToken"] as string;
            eBayAPIManagerType apiManager = ApiManager.CreateInstanceWithAuthToken(eBayAuthToken, eBayUserID);

            MyApiResponseType response = apiManager.GetItem(siteCode, eBayItemID, false, true, true, true);
            // A failed GetItem leaves the listing as it is without logging.
            if (!response.IsSuccessful())
                return;

            var getItemResponse = response.ApiResponse as GetItemResponseType;
            ItemType item = getItemResponse.Item;

            RemovePoweredByWLLogoFromActiveItem(item, apiManager);
        }

        /// <summary>
        /// When listing is ended, no need to remove logo because it is useless unless the listing
        /// is relisted. Removing logo from active listings, described as remarks above, are being done
        /// in 2 areas -- (a) in listing import routine and (b) in SchedulerService routine - which scans
        /// all non-wl listings.
        /// </summary>
        internal static void RemovePoweredByWLLogoFromActiveItem(ItemType item, eBayAPIManagerType localApiManager)
        {
            bool usePoweredByImage;
            string revisedDescription = RemovePoweredByDordaNix(item.Description, out usePoweredByImage);
            // An unchanged description means no banner was found, so no revise and no status
            // update happen.
            if (revisedDescription == item.Description)
                return;
            item.Description = revisedDescription;

            // The item read by GetItem is revised as a whole, so values read back from eBay are
            // cleared here before it is sent again.
            if (item.ListingType == ListingTypeCodeType.FixedPriceItem)
            {
                item.BuyItNowPrice = null;
                item.ReservePrice = null;
            }
            if (item.ShippingDetails != null)
            {
                if (item.ShippingDetails.ShippingType == ShippingTypeCodeType.Flat)
                    item.ShippingDetails.CalculatedShippingRate = null;
                // IF CALCULATED SHIPPING IS SET, THIS VALUE MUST BE SET TO NULL
            }
            if (item.ShippingPackageDetails != null)
            {
                if (item.ShippingPackageDetails.ShippingPackage ==
                    ShippingPackageCodeType.None)
                    item.ShippingPackageDetails = null;
            }

            // Sold units come off the variation quantities before the full item is resent.
            AdjustVariationQuantities(item);

            MyApiResponseType revisedResponse = localApiManager.ReviseItem(item, item.Site, null, false, MainWindowViewModel.Instance.DoNotUpdatePriceOneBay);
            if(!revisedResponse.IsSuccessful())
                LogManager.LogError("Could not remove WL logo from eBay ItemID: " + item.ItemID);

            DbManager.UpdateListingFlaggedStatus(item.ItemID, false);
        }

        public static string GenerateViewItemURL(SiteCodeType siteCode, string eBayItemID)
        {
            string hostName = "";
            switch (siteCode)
            {
                case SiteCodeType.Australia:
                    hostName = "http://www.ebay.com.au";
                    break;
                case SiteCodeType.Austria:
                    hostName = "http://www.ebay.at";
                    break;
                case SiteCodeType.Belgium_Dutch:
                    hostName = "http://www.ebay.be";
                    break;
                case SiteCodeType.Belgium_French:
                    hostName = "http://www.ebay.be";
                    break;
                case SiteCodeType.Canada:
                    hostName = "http://www.ebay.ca";
                    break;
                case SiteCodeType.CanadaFrench:
                    hostName = "http://www.ebay.ca";
                    break;
                case SiteCodeType.China:
                    hostName = "http://www.ebay.com.cn";
                    break;
                case SiteCodeType.eBayMotors:
                    hostName = "http://www.ebay.com";
                    break;
                case SiteCodeType.France:
                    hostName = "http://www.ebay.fr";
                    break;
                case SiteCodeType.Germany:
                    hostName = "http://www.ebay.de";
                    break;
                case SiteCodeType.HongKong:
                    hostName = "http://www.ebay.com.hk";
                    break;
                case SiteCodeType.India:
                    hostName = "http://www.ebay.in";
                    break;
                case SiteCodeType.Ireland:
                    hostName = "http://www.ebay.ie";
                    break;
                case SiteCodeType.Italy:
                    hostName = "http://www.ebay.it";
                    break;
                case SiteCodeType.Malaysia:
                    hostName = "http://www.ebay.com.my";
                    break;
                case SiteCodeType.Netherlands:
                    hostName = "http://www.ebay.nl";
                    break;
                case SiteCodeType.Philippines:
                    hostName = "http://www.ebay.ph";
                    break;
                case SiteCodeType.Poland:
                    hostName = "http://www.ebay.pl";
                    break;
                case SiteCodeType.Singapore:
                    hostName = "http://www.ebay.com.sg";
                    break;
                case SiteCodeType.Spain:
                    hostName = "http://www.ebay.es";
                    break;
                case SiteCodeType.Sweden:
                    hostName = "http://www.tradera.com";
                    break;
                case SiteCodeType.Switzerland:
                    hostName = "http://www.ebay.ch";
                    break;
                case SiteCodeType.Taiwan:
                    hostName = "http://www.ruten.com.tw";
                    break;
                case SiteCodeType.UK:
                    hostName = "http://www.ebay.co.uk";
                    break;
                case SiteCodeType.US:
                    hostName = "http://www.ebay.com";
                    break;
                default:
                    hostName = "http://www.ebay.com";
                    break;
            }

            string viewItemURL = hostName + "/itm/" + eBayItemID;
            return viewItemURL;
        }

        /// <summary>
        /// An all-digit string is read as UTC ticks. Other text goes to DateTime.Parse under the
        /// current culture. Blank or unparseable text, or ticks out of range such as a negative
        /// count, give DateTime.MinValue.
        /// </summary>
        public static DateTime DecodeSettingDateOrTicks(string settingDateOrTicks)
        {
            DateTime dt = DateTime.MinValue;
            if (!String.IsNullOrWhiteSpace(settingDateOrTicks))
            {
                try
                {
                    long ticks;
                    if (Int64.TryParse(settingDateOrTicks, out ticks))
                    {
                        dt = new DateTime(ticks, DateTimeKind.Utc);
                    }
                    else
                    {
                        dt = DateTime.Parse(settingDateOrTicks);
                    }
                }
                catch (Exception )
                {

                }
            }

            return dt;
        }

        /// <summary>
        /// Returns one report row per variation that has a sold count. Only listings still Active
        /// on eBay are revised. Progress text is pushed to owner.Message for each listing, and a
        /// shutdown stops the loop between listings.
        /// </summary>
        internal static DataTable RecoverWronglyUpdatedVariationQuantities(BaseViewModel owner)
        {
            DataTable dtChangesDone = CreateDataTableForChangesDone();
            owner.Message = new InfoMessageType("Determining listings to revise. Please stand by...");
            DataTable dtVariationListingsFlagged = DbManager.GetAllListingsFlaggedWithVariationQtySoldGTZero();

            int ctr = 0;
            foreach (DataRow dr in dtVariationListingsFlagged.Rows)
            {
                if (MainWindowViewModel.ShutdownInitiated)
                    break;
                ctr++;
                owner.Message = new InfoMessageType("Revising " + ctr + "/" + dtVariationListingsFlagged.Rows.Count + " listings...");
                string eBayItemID = dr["eBayItemID"] as string;
                if (String.IsNullOrWhiteSpace(eBayItemID))
                    continue;

                string listingEbayUserID = dr["eBayUserID"] as string;
                string listingSite = dr["Site"] as string;
                var listingSiteCode = (SiteCodeType)Enum.Parse(typeof(SiteCodeType), listingSite);

                DataTable dtListingSeller = DbManager.GetSellerAccountByUserID(listingEbayUserID);
                string listingEBayAuthToken = dtListingSeller.Rows[0]["eBayAuthToken"] as string;
                eBayAPIManagerType localApiManager = ApiManager.CreateInstanceWithAuthToken(listingEBayAuthToken, listingEbayUserID);

                MyApiResponseType response = localApiManager.GetItem(listingSiteCode, eBayItemID, false, true, true, true);
                if (!response.IsSuccessful())
                    continue;

                var getItemResponse = response.ApiResponse as GetItemResponseType;
                ItemType item = getItemResponse.Item;

                if (item.SellingStatus.ListingStatus != ListingStatusCodeType.Active)
                    continue;

                if (item.ShippingPackageDetails != null && item.ShippingPackageDetails.ShippingPackageSpecified)
                {
                    if (item.ShippingPackageDetails.ShippingPackage == ShippingPackageCodeType.None)
                        item.ShippingPackageDetails = null;
                }

                var qtyChanges = new List<DataRow>();
                foreach (VariationType variation in item.Variations.Variation)
                {
                    if (variation.SellingStatus != null && variation.SellingStatus.QuantitySoldSpecified)
                    {
                        DataRow drChanges = dtChangesDone.NewRow();
                        drChanges["eBay Item ID"] = eBayItemID;

                        string sku = string.Empty;
                        if (variation.VariationSpecifics != null)
                        {
                            foreach (NameValueListType nvl in variation.VariationSpecifics)
                            {
                                if (!string.IsNullOrWhiteSpace(sku))
                                    sku += ";";
                                // Only the first value of each specific is used, giving a key like
                                // "Color=Red;Size=M". The separator is added only once sku already
                                // holds text.
                                sku += nvl.Name + "=" + nvl.Value[0];
                            }
                        }

                        drChanges["SKU"] = sku;
                        drChanges["Original Qty"] = variation.Quantity;
                        drChanges["Qty Sold"] = variation.SellingStatus.QuantitySold;
                        drChanges["Qty Available On eBay"] = variation.Quantity - variation.SellingStatus.QuantitySold;
                        // Each variation is cut by twice its sold count and floored at 0. For
                        // example, Quantity 10 with QuantitySold 3 shows 7 available on eBay and
                        // is revised to 4; Quantity 5 with QuantitySold 3 is revised to 0, not -1.
                        variation.Quantity = variation.Quantity -
                                             2 * variation.SellingStatus.QuantitySold;
                        if (variation.Quantity < 0)
                            variation.Quantity = 0;
                        drChanges["Available Qty To Revise"] = variation.Quantity;
                        drChanges["Title"] = item.Title;
                        dtChangesDone.Rows.Add(drChanges);
                        qtyChanges.Add(drChanges);
                    }
                }

                // The whole fetched item goes back in one revise call, so every variation row of
                // this item gets the same status text.
                response = localApiManager.ReviseItem(item, item.Site, null, false, MainWindowViewModel.Instance.DoNotUpdatePriceOneBay);
                string status = "Successful";
                if (!response.IsSuccessful())
                    status = response.GetFirstErrorMessage;
                foreach (DataRow drChanges in qtyChanges)
                {
                    drChanges["Revised Status"] = status;
                }
            }

            return dtChangesDone;
        }

        /// <summary>
        /// Every column is typed string, so the numbers stored in it become text. The column names
        /// are the keys used to fill rows and must match exactly.
        /// </summary>
        private static DataTable CreateDataTableForChangesDone()
        {
            var dt = new DataTable();
            dt.Columns.Add(new DataColumn("eBay Item ID", typeof(string)));
            dt.Columns.Add(new DataColumn("SKU", typeof(string)));
            dt.Columns.Add(new DataColumn("Original Qty", typeof(string)));
            dt.Columns.Add(new DataColumn("Qty Sold", typeof(string)));
            dt.Columns.Add(new DataColumn("Qty Available On eBay", typeof(string)));
            dt.Columns.Add(new DataColumn("Available Qty To Revise", typeof(string)));
            dt.Columns.Add(new DataColumn("Revised Status", typeof(string)));
            dt.Columns.Add(new DataColumn("Title", typeof(string)));

            return dt;
        }
    }
}
