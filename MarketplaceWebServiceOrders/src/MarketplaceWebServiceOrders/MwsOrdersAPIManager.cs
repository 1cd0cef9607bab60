/*
 * Wraps the orders service client for one seller and set of marketplaces fixed at construction, to
 * list orders, page through them by next token, list an order's items, fetch orders by id and
 * check service status. Each public list or get method delegates to a private Invoke method. That
 * method builds the request and calls the shared client in a loop that sleeps and retries while
 * the error message mentions throttling. It then logs request and response as XML to a per-call
 * file path, or rethrows any other service error. The public wrapper prints that error to the
 * console before rethrowing it.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Threading;

using MarketplaceWebServiceOrders.Model;
using Models = MarketplaceWebServiceOrders.Model;
using MarketplaceWebServiceOrders;
using MWSClientCsRuntime;

namespace MarketplaceWebServiceOrders
{
    public class MWSOrdersAPIManager
    {
        /// <summary>
        /// The credentials and application name and version are only handed to the client in the
        /// constructor; no other method reads these fields.
        /// </summary>
        private string accessKey = "";
        private string secretKey = "";
        private string appName = "";
        private string appVersion = "";
        private string sellerId;
        private MarketplaceEnum mwsMarketPlace;
        /// <summary>
        /// Sent as the MarketplaceId list on every ListOrders request; the caller's list reference
        /// is stored, so later changes to that list show up in later requests.
        /// </summary>
        private List<string> marketplaceIdsSellerSellsIn;
        /// <summary>
        /// Passed to the log file name builder and to both logging helpers after each successful
        /// call.
        /// </summary>
        private Common.LogManagerType LogManager;

        private object _xmlLogFileNameLock = new object();
        /// <summary>
        /// A single client, created in the constructor, serves every call made through this
        /// manager.
        /// </summary>
        private MarketplaceWebServiceOrders client;

        #region Common Functionality

        public MWSOrdersAPIManager(string accessKey, string secretKey, string appName, string appVersion, string sellerId, MarketplaceEnum mwsMarketPlace, List<string> marketplaceIdsSellerSellsIn, Common.LogManagerType logManager)
        {
            this.accessKey = accessKey;
            this.secretKey = secretKey;
            this.appName = appName;
            this.appVersion = appVersion;
            this.sellerId = sellerId;
            this.mwsMarketPlace = mwsMarketPlace;
            this.marketplaceIdsSellerSellsIn = marketplaceIdsSellerSellsIn;
            this.LogManager = logManager;
            // The service endpoint comes from the marketplace enum, so all calls from this
            // instance go to that marketplace's URL.
            var config = new MarketplaceWebServiceOrdersConfig();
            config.ServiceURL = MWSClientCsRuntime.AmznUtils.GetServiceURL(this.mwsMarketPlace);
            client = new MarketplaceWebServiceOrdersClient(accessKey, secretKey, appName, appVersion, config);
        }

        /// <summary>
        /// The orders created since createdAfter.
        /// </summary>
        public ListOrdersResponse ListOrders(DateTime createdAfter)
        {
            // Only the creation lower bound is given; the three null bounds leave the other date
            // filters unset in the request.
            return ListOrders(null, null, createdAfter, null);
        }

        /// <summary>
        /// Any of the four bounds may be null. A service error other than throttling is printed by
        /// HandleException and then rethrown to the caller.
        /// </summary>
        public ListOrdersResponse ListOrders(DateTime? modifiedAfter, DateTime? modifiedBefore, DateTime? createdAfter, DateTime? createdBefore)
        {
            ListOrdersResponse response = null;
            try
            {
                response = InvokeListOrders(modifiedAfter, modifiedBefore, createdAfter, createdBefore);
            }
            catch (MarketplaceWebServiceOrdersException ex)
            {
                this.HandleException(ex);
                throw ex;
            }
            return response;
        }

        private ListOrdersResponse InvokeListOrders(DateTime? modifiedAfter, DateTime? modifiedBefore, DateTime? createdAfter, DateTime? createdBefore)
        {
            ListOrdersRequest request = new ListOrdersRequest();
            request.SellerId = this.sellerId;
            request.MarketplaceId = this.marketplaceIdsSellerSellsIn;
            // Convert.ToDateTime on the boxed nullable yields its DateTime value. Null bounds are
            // skipped, so the request carries only the filters actually given.
            if (modifiedAfter != null)
            {
                request.LastUpdatedAfter = Convert.ToDateTime(modifiedAfter);
            }
            if (modifiedBefore != null)
            {
                request.LastUpdatedBefore = Convert.ToDateTime(modifiedBefore);
            }
            if (createdAfter != null)
            {
                request.CreatedAfter = Convert.ToDateTime(createdAfter);
            }
            if (createdBefore != null)
            {
                request.CreatedBefore = Convert.ToDateTime(createdBefore);
            }

            ListOrdersResponse response = null;
            MarketplaceWebServiceOrdersException lastException = null;
            // Starting true makes the loop run at least once. Each pass clears the flag and only a
            // throttled error sets it again, so a throttled call is repeated with no retry limit.
            bool isThrottled = true;
            while (isThrottled)
            {
                isThrottled = false;
                try
                {
                    response = client.ListOrders(request);
                }
                catch (MarketplaceWebServiceOrdersException ex)
                {
                    // Throttling is recognized only by the word in the message, compared in lower
                    // case, so "Request is throttled" and "THROTTLED" both cause a retry. Error
                    // codes are not examined.
                    if (!string.IsNullOrWhiteSpace(ex.Message) && ex.Message.ToLower().Contains("throttled".ToLower()))
                    {
                        isThrottled = true;
                        // Waits one minute before sending the same request again.
                        Thread.Sleep(60 * 1000);
                    }
                    else
                    {
                        // Any other service error ends the loop. It is kept here and rethrown
                        // below, because the response is still null.
                        lastException = ex;
                    }
                }
            }

            // Logging happens only for a non-null response. The log path depends on seller,
            // marketplace, operation name and whether the result element is set, and both request
            // and response are written to that same path.
            if (response != null)
            {
                var strPath = MWSClientCsRuntime.AmznUtils.GetXMLLogFileName(LogManager, this.sellerId, this.mwsMarketPlace.ToString(), "ListOrders", response.IsSetListOrdersResult(), null);
                Common.LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                Common.LogManagerType.LogApiCallAsXML(LogManager, request, strPath);
                Common.LogManagerType.LogApiCallAsXML(LogManager, response, strPath);
            }
            else
            {
                // If the client returned null without throwing, nothing is thrown here and null is
                // returned to the caller.
                if (lastException != null)
                {
                    throw lastException;
                }

            }


            return response;
        }

        /// <summary>
        /// Takes the token from an earlier ListOrders or ListOrdersByNextToken result to fetch the
        /// next page. Errors are reported and rethrown the same way as in ListOrders.
        /// </summary>
        public ListOrdersByNextTokenResponse ListOrdersByNextToken(string nextToken)
        {
            ListOrdersByNextTokenResponse response = null;
            try
            {
                response = InvokeListOrdersByNextToken(nextToken);
            }
            catch (MarketplaceWebServiceOrdersException ex)
            {
                this.HandleException(ex);
                throw ex;
            }
            return response;
        }

        private ListOrdersByNextTokenResponse InvokeListOrdersByNextToken(string nextToken)
        {
            ListOrdersByNextTokenRequest request = new ListOrdersByNextTokenRequest();
            request.SellerId = this.sellerId;
            // Only the seller and token go into this request; date filters and marketplaces are
            // not sent again.
            request.NextToken = nextToken;

            ListOrdersByNextTokenResponse response = null;
            MarketplaceWebServiceOrdersException lastException = null;
            bool isThrottled = true;
            while (isThrottled)
            {
                isThrottled = false;
                try
                {
                    response = client.ListOrdersByNextToken(request);
                }
                catch (MarketplaceWebServiceOrdersException ex)
                {
                    if (!string.IsNullOrWhiteSpace(ex.Message) && ex.Message.ToLower().Contains("throttled".ToLower()))
                    {
                        isThrottled = true;
                        // The same one-minute wait as ListOrders before each throttled retry.
                        Thread.Sleep(60 * 1000);
                    }
                    else
                    {
                        lastException = ex;
                    }
                }
            }

            if (response != null)
            {
                // The operation name "ListOrdersByNextToken" keeps these page logs apart from
                // first-page ListOrders logs in the path builder.
                var strPath = MWSClientCsRuntime.AmznUtils.GetXMLLogFileName(LogManager, this.sellerId, this.mwsMarketPlace.ToString(), "ListOrdersByNextToken", response.IsSetListOrdersByNextTokenResult(), null);
                Common.LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                Common.LogManagerType.LogApiCallAsXML(LogManager, request, strPath);
                Common.LogManagerType.LogApiCallAsXML(LogManager, response, strPath);
            }
            else
            {
                if (lastException != null)
                {
                    throw lastException;
                }

            }


            return response;
        }

        /// <summary>
        /// Lists the items of one order. A non-throttling service error is printed to the console,
        /// then rethrown.
        /// </summary>
        public ListOrderItemsResponse ListOrderItems(string amazonOrderId)
        {
            ListOrderItemsResponse response = null;
            try
            {
                response = InvokeListOrderItems(amazonOrderId);
            }
            catch (MarketplaceWebServiceOrdersException ex)
            {
                this.HandleException(ex);
                throw ex;
            }
            return response;
        }

        private ListOrderItemsResponse InvokeListOrderItems(string amazonOrderId)
        {
            ListOrderItemsRequest request = new ListOrderItemsRequest();
            request.SellerId = this.sellerId;
            // A single order id per request; items of several orders need one call each.
            request.AmazonOrderId = amazonOrderId;

            ListOrderItemsResponse response = null;
            MarketplaceWebServiceOrdersException lastException = null;
            bool isThrottled = true;
            while (isThrottled)
            {
                isThrottled = false;
                try
                {
                    response = client.ListOrderItems(request);
                }
                catch (MarketplaceWebServiceOrdersException ex)
                {
                    if (!string.IsNullOrWhiteSpace(ex.Message) && ex.Message.ToLower().Contains("throttled".ToLower()))
                    {
                        isThrottled = true;
                        // Item calls wait two seconds rather than a minute between throttled
                        // retries.
                        Thread.Sleep(2 * 1000);
                    }
                    else
                    {
                        lastException = ex;
                    }
                }
            }

            if (response != null)
            {
                // The order id is passed to the log path builder here, whereas the order-level
                // calls pass null.
                var strPath = MWSClientCsRuntime.AmznUtils.GetXMLLogFileName(LogManager, this.sellerId, this.mwsMarketPlace.ToString(), "ListOrderItems", response.IsSetListOrderItemsResult(), amazonOrderId);
                Common.LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                Common.LogManagerType.LogApiCallAsXML(LogManager, request, strPath);
                Common.LogManagerType.LogApiCallAsXML(LogManager, response, strPath);
            }
            else
            {
                if (lastException != null)
                {
                    throw lastException;
                }

            }


            return response;
        }

        /// <summary>
        /// Fetches further pages of an order's items using the token from the previous item
        /// response.
        /// </summary>
        public ListOrderItemsByNextTokenResponse ListOrderItemsByNextToken(string amazonOrderId, string nextToken)
        {
            ListOrderItemsByNextTokenResponse response = null;
            try
            {
                response = InvokeListOrderItemsByNextToken(amazonOrderId, nextToken);
            }
            catch (MarketplaceWebServiceOrdersException ex)
            {
                this.HandleException(ex);
                throw ex;
            }
            return response;
        }

        private ListOrderItemsByNextTokenResponse InvokeListOrderItemsByNextToken(string amazonOrderId, string nextToken)
        {
            ListOrderItemsByNextTokenRequest request = new ListOrderItemsByNextTokenRequest();
            request.SellerId = this.sellerId;
            // The order id is not put in the request; the token alone selects the page, and the id
            // is used only for the log path below.
            request.NextToken = nextToken;

            ListOrderItemsByNextTokenResponse response = null;
            MarketplaceWebServiceOrdersException lastException = null;
            bool isThrottled = true;
            while (isThrottled)
            {
                isThrottled = false;
                try
                {
                    response = client.ListOrderItemsByNextToken(request);
                }
                catch (MarketplaceWebServiceOrdersException ex)
                {
                    if (!string.IsNullOrWhiteSpace(ex.Message) && ex.Message.ToLower().Contains("throttled".ToLower()))
                    {
                        isThrottled = true;
                        // Same two-second retry wait as ListOrderItems.
                        Thread.Sleep(2 * 1000);
                    }
                    else
                    {
                        lastException = ex;
                    }
                }
            }

            if (response != null)
            {
                // Logged under "ListOrderItemsByNextToken" with the order id, so pages of one
                // order share the id in their log naming.
                var strPath = MWSClientCsRuntime.AmznUtils.GetXMLLogFileName(LogManager, this.sellerId, this.mwsMarketPlace.ToString(), "ListOrderItemsByNextToken", response.IsSetListOrderItemsByNextTokenResult(), amazonOrderId);
                Common.LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                Common.LogManagerType.LogApiCallAsXML(LogManager, request, strPath);
                Common.LogManagerType.LogApiCallAsXML(LogManager, response, strPath);
            }
            else
            {
                if (lastException != null)
                {
                    throw lastException;
                }

            }


            return response;
        }

        /// <summary>
        /// Fetches one or more orders by id in a single request. Service errors are printed to the
        /// console and rethrown.
        /// </summary>
        public GetOrderResponse GetOrder(List<string> amazonOrderIds)
        {
            GetOrderResponse response = null;
            try
            {
                response = InvokeGetOrder(amazonOrderIds);
            }
            catch (MarketplaceWebServiceOrdersException ex)
            {
                this.HandleException(ex);
                throw ex;
            }
            return response;
        }

        private GetOrderResponse InvokeGetOrder(List<string> amazonOrderIds)
        {
            GetOrderRequest request = new GetOrderRequest();
            request.SellerId = this.sellerId;
            // The whole id list is sent as given; an empty or null list is passed to the client
            // unchanged.
            request.AmazonOrderId = amazonOrderIds;

            GetOrderResponse response = null;
            MarketplaceWebServiceOrdersException lastException = null;
            bool isThrottled = true;
            while (isThrottled)
            {
                isThrottled = false;
                try
                {
                    response = client.GetOrder(request);
                }
                catch (MarketplaceWebServiceOrdersException ex)
                {
                    if (!string.IsNullOrWhiteSpace(ex.Message) && ex.Message.ToLower().Contains("throttled".ToLower()))
                    {
                        isThrottled = true;
                        // Order-level lookups wait a full minute between throttled retries.
                        Thread.Sleep(60 * 1000);
                    }
                    else
                    {
                        lastException = ex;
                    }
                }
            }

            if (response != null)
            {
                // GetOrder passes null for the order id, so the log path does not reflect which
                // orders were requested.
                var strPath = MWSClientCsRuntime.AmznUtils.GetXMLLogFileName(LogManager, this.sellerId, this.mwsMarketPlace.ToString(), "GetOrder", response.IsSetGetOrderResult(), null);
                Common.LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                Common.LogManagerType.LogApiCallAsXML(LogManager, request, strPath);
                Common.LogManagerType.LogApiCallAsXML(LogManager, response, strPath);
            }
            else
            {
                if (lastException != null)
                {
                    throw lastException;
                }

            }


            return response;
        }

        /// <summary>
        /// Unlike the other calls, this one has no retry loop, logging or console report; any
        /// client exception reaches the caller directly.
        /// </summary>
        public GetServiceStatusResponse InvokeGetServiceStatus()
        {
            GetServiceStatusRequest request = new GetServiceStatusRequest();
            request.SellerId = this.sellerId;
            return client.GetServiceStatus(request);
        }

        /// <summary>
        /// Writes the service error to the console. Request id and timestamp are printed only when
        /// response header metadata came back. Message, status code, error code and error type are
        /// always printed, even when empty or null.
        /// </summary>
        private void HandleException(MarketplaceWebServiceOrdersException ex)
        {
            // Reads the shadowing property, so a new model wrapper is built from the base metadata
            // on this access.
            ResponseHeaderMetadata rhmd = ex.ResponseHeaderMetadata;
            Console.WriteLine("Service Exception:");
            if (rhmd != null)
            {
                Console.WriteLine("RequestId: " + rhmd.RequestId);
                Console.WriteLine("Timestamp: " + rhmd.Timestamp);
            }
            Console.WriteLine("Message: " + ex.Message);
            Console.WriteLine("StatusCode: " + ex.StatusCode);
            Console.WriteLine("ErrorCode: " + ex.ErrorCode);
            Console.WriteLine("ErrorType: " + ex.ErrorType);
        }
        #endregion
    }
}
