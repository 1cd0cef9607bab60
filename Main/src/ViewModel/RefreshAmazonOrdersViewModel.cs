using Common;
using Main.DataObject;
using Main.DatabaseManager;
using System;
using System.Collections.Generic;
using System.Data;

namespace Main.ViewModel
{
    /// <summary>
    /// Refreshes chosen orders and their items per seller, in batches of at most 50 IDs, and stores
    /// them through DbManager. Progress and errors are reported through Owner.Message.
    /// </summary>
    public class RefreshAmazonOrdersViewModel : BaseViewModel
    {
        #region >>> Local Variables <<<

        private DataTable _dtAmznSellerAccounts = null;
        /// <summary>
        /// A running total across every call on this instance. It is never reset, so the completion
        /// message counts all orders handed over so far.
        /// </summary>
        private int numProcessing = 0;

        #endregion >>> End Local Variables <<<


        public RefreshAmazonOrdersViewModel(BaseViewModel owner)
            : base(owner)
        {
            this.Header = "Refresh Amazon Orders";

            _dtAmznSellerAccounts = DbManager.GetAllAmznSellerAccounts();
            if (_dtAmznSellerAccounts == null || _dtAmznSellerAccounts.Rows.Count == 0)
            {
                // Only a message is shown; the instance is still built, and refreshes then report
                // each seller ID as invalid.
                Owner.Message = new ErrorMessageType("No Amazon seller account exist. To add an amazon account, please use the main menu option: Tools -> Options");
            }
        }

        /// <summary>
        /// Refreshes the passed orders, grouped by seller id.
        /// </summary>
        /// <param name="amazonOrderIdsBySellerId"></param>
        internal void RefreshSelectedOrers(Dictionary<string, List<string>> amazonOrderIdsBySellerId)
        {
            // Sellers whose list is null or empty are skipped.
            if (amazonOrderIdsBySellerId == null || amazonOrderIdsBySellerId.Count == 0)
            {
                return;
            }

            //Process each batch of seller id.
            foreach (string sellerId in amazonOrderIdsBySellerId.Keys)
            {
                List<string> amazonOrderIds = amazonOrderIdsBySellerId[sellerId];
                if (amazonOrderIds == null || amazonOrderIds.Count == 0)
                {
                    continue;
                }
                RefreshSelectedOrers(sellerId, amazonOrderIds);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sellerId"></param>
        /// <param name="amazonOrderIds"></param>
        private void RefreshSelectedOrers(string sellerId,
            List<string> amazonOrderIds)
        {
            List<string> toBeRefreshed = new List<string>();

            //Amazon allows to modify with 50 orders at a time only.
            int count = 0;
            // Example: 120 IDs are sent as batches of 50, 50 and 20. The last partial batch is
            // sent when count reaches the end of the list.
            while (count < amazonOrderIds.Count)
            {
                ++count;
                toBeRefreshed.Add(amazonOrderIds[count - 1]);

                if (toBeRefreshed.Count >= 50 || count == amazonOrderIds.Count)
                {
                    Owner.Message = new InfoMessageType(
                        "Reading next batch of orders to refresh. Refreshed so far: " + numProcessing);

                    RefreshBatchOfOrders(sellerId, toBeRefreshed);

                    // Counted as refreshed whether the batch succeeded or not.
                    numProcessing += toBeRefreshed.Count;
                    toBeRefreshed.Clear();
                }
            }

            Owner.Message = new InfoMessageType("Refresh completed. Total "
                + numProcessing + " orders were refreshed");
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sellerId"></param>
        /// <param name="amazonOrderIdsMax50"></param>
        private void RefreshBatchOfOrders(string sellerId, List<string> amazonOrderIdsMax50)
        {
            //Find the matching DataRow for the account as multiple accounts for the same amazon seller can exist.
            DataRow drAccount = null;
            // Several account rows can share a seller ID; the first matching row is used.
            foreach (DataRow drAmznAcct in _dtAmznSellerAccounts.Rows)
            {
                string thisSellerId = drAmznAcct["SellerId"] as string;
                if (thisSellerId == sellerId)
                {
                    drAccount = drAmznAcct;
                    break;
                }
            }
            if (drAccount == null)
            {
                Owner.Message = new ErrorMessageType("Invalid amazon seller Id: " + sellerId);
                return;
            }

            string accessKey = drAccount["AccessKey"] as string;
            string secretKey = drAccount["SecretKey"] as string;
            // MWSEnabledOn must hold a MarketplaceEnum member name. Enum.Parse throws otherwise,
            // and that happens outside the try below, so the exception reaches the caller.
            MWSClientCsRuntime.MarketplaceEnum marketPlace =
                (MWSClientCsRuntime.MarketplaceEnum)
                Enum.Parse(typeof(MWSClientCsRuntime.MarketplaceEnum),
                drAccount["MWSEnabledOn"] as string);

            string applicationName = "Wonder Lister";
            string applicationVersion = "04.00.000";
            List<String> allMarketPlaceIds = DbManager.GetAllAmznSellerMarketPlacesForSeller(sellerId);

            MarketplaceWebServiceOrders.MWSOrdersAPIManager mwsOrdersAPIManager =
                new MarketplaceWebServiceOrders.MWSOrdersAPIManager(accessKey, secretKey,
                applicationName, applicationVersion,
                sellerId, marketPlace, allMarketPlaceIds, LogManager);

            // Order errors go to the exception handler. The finally block reads items for the same
            // IDs even when the order call failed or returned nothing, because the early returns
            // also pass through it.
            try
            {
                //There can be a maximum of 50 orders (and thus up to 50 order items).
                var resp = mwsOrdersAPIManager.GetOrder(amazonOrderIdsMax50);
                if (!resp.IsSetGetOrderResult())
                {
                    return;
                }
                var res = resp.GetOrderResult;
                if (!res.IsSetOrders())
                {
                    return;
                }
                var theOrders = res.Orders;

                //Save the orders in the db as well.
                SaveAmznOrdersInDb(sellerId, theOrders);
            }
            catch (Exception ex)
            {
                Main.Helper.WLExceptionHandler.HandleException(ex, this);
            }
            finally
            {
                ReadOrderItemsForSpecifiedOrdersFromAmznAndSaveInDb(mwsOrdersAPIManager, amazonOrderIdsMax50);
            }
        }

        /// <summary>
        /// Returns the list of order ids that were sucessfully saved in the database.
        /// </summary>
        /// <param name="orders"></param>
        private List<string> SaveAmznOrdersInDb(string sellerId, List<MarketplaceWebServiceOrders.Model.Order> orders)
        {
            // An ID is added only after its save returns, so an exception stops the list at the
            // last saved order.
            List<string> ret = new List<string>();
            foreach (MarketplaceWebServiceOrders.Model.Order amzOrder in orders)
            {
                DbManager.SaveAmznOrder(sellerId, amzOrder);
                ret.Add(amzOrder.AmazonOrderId);
            }
            return ret;
        }

        /// <summary>
        /// He is the thing to note about the Order Item Count returned by Amazon:
        /// Every order may have an item count of up to ten. However, when requesting the actual data,
        /// some data may not be returned in the first page. So we must be careful to check if
        /// the first result includes a next token (which is a link to the next page), and then 
        /// process this next token into another result again -- until all line items are exhausted. 
        /// </summary>
        /// <param name="mwsOrdersAPIManager"></param>
        /// <param name="orderIds"></param>
        private void ReadOrderItemsForSpecifiedOrdersFromAmznAndSaveInDb(
            MarketplaceWebServiceOrders.MWSOrdersAPIManager mwsOrdersAPIManager, List<string> orderIds)
        {
            int count = 0;
            foreach( string orderId in orderIds)
            {
                ++count;
                // One call per order. An order whose first result has no items is skipped without
                // paging.
                MarketplaceWebServiceOrders.Model.ListOrderItemsResponse listOrderItemsResponse = mwsOrdersAPIManager.ListOrderItems(orderId);

                if (!listOrderItemsResponse.IsSetListOrderItemsResult())
                    continue;
                MarketplaceWebServiceOrders.Model.ListOrderItemsResult listOrderItemsResult = listOrderItemsResponse.ListOrderItemsResult;
                if (!listOrderItemsResult.IsSetOrderItems())
                    continue;

                SaveAmznOrderItemsForSpecifiedOrderInDb(mwsOrdersAPIManager, orderId, listOrderItemsResult.OrderItems);
                if (!listOrderItemsResult.IsSetNextToken())
                    continue;

                string nextToken = listOrderItemsResult.NextToken;
                // Follows NextToken pages until a token is missing or blank or a page has no
                // items. Each page is saved as soon as it is read.
                while (!string.IsNullOrWhiteSpace(nextToken))
                {
                    MarketplaceWebServiceOrders.Model.ListOrderItemsByNextTokenResponse listOrderItemsByNextTokenResponse = mwsOrdersAPIManager.ListOrderItemsByNextToken(orderId, nextToken);

                    if (!listOrderItemsByNextTokenResponse.IsSetListOrderItemsByNextTokenResult())
                        break; ;
                    MarketplaceWebServiceOrders.Model.ListOrderItemsByNextTokenResult listOrderItemsByNextTokenResult = listOrderItemsByNextTokenResponse.ListOrderItemsByNextTokenResult;
                    if (!listOrderItemsByNextTokenResult.IsSetOrderItems())
                        break;                

                    SaveAmznOrderItemsForSpecifiedOrderInDb(mwsOrdersAPIManager, orderId, listOrderItemsByNextTokenResult.OrderItems);

                    if (!listOrderItemsByNextTokenResult.IsSetNextToken())
                        break;

                    nextToken = listOrderItemsByNextTokenResult.NextToken;
                    continue;
                }
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="mwsOrders"></param>
        /// <param name="amznOrderId"></param>
        /// <param name="orderItems"></param>
        private void SaveAmznOrderItemsForSpecifiedOrderInDb(
            MarketplaceWebServiceOrders.MWSOrdersAPIManager mwsOrders, string amznOrderId, List<MarketplaceWebServiceOrders.Model.OrderItem> orderItems)
        {
            foreach(MarketplaceWebServiceOrders.Model.OrderItem orderItem in  orderItems)
            {
                DbManager.SaveAmznOrderItem(amznOrderId, orderItem);
            }
        }
    }
}
