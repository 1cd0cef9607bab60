/*
 * Imports Amazon orders in the background. The user picks seller accounts and a date range; the
 * command validates them and starts a worker. For each selected seller, the worker collects order
 * ids from MWS, then hands all of them, keyed by seller id, to RefreshAmazonOrdersViewModel in one
 * call. The seller account table loaded in the constructor is kept so that each seller's keys and
 * marketplace can be looked up later. _canExecute keeps the command disabled from launch until the
 * worker completes, and CommandManager.InvalidateRequerySuggested is called at both ends so bound
 * controls re-query it.
 */
using Main.Helper;
using Common;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Input;

namespace Main.ViewModel
{
    /// <summary>
    /// Imports the orders created since StartDate for the selected Amazon seller accounts. The
    /// orders are listed through MWS, page by page; each seller's order ids are then read with
    /// their items and saved by RefreshAmazonOrdersViewModel.
    /// </summary>
    public class ImportAmazonOrdersViewModel : BaseViewModel
    {
        private RelayCommand _importOrdersCommand;
        public RelayCommand ImportOrdersCommand
        {
            get
            {
                // Created lazily on the first get and reused afterwards, so every binding receives
                // the same command instance.
                if (_importOrdersCommand == null)
                {
                    _importOrdersCommand = new RelayCommand(a => ImportOrders(), a => CanImportOrders(), false);
                }
                return _importOrdersCommand;
            }
        }

        public string[] ListOfSellerAccounts { get; set; }
        public List<string> ListOfSellerAccountsSelected { get; set; }

        public DateTime? StartDate { get; set; }
        public DateTime? EndDate { get; set; }

        /// <summary>
        /// Rows of all Amazon seller accounts, loaded once in the constructor; ListOrderIds
        /// searches them later for a seller's keys and marketplace.
        /// </summary>
        private DataTable _dtAmznSellerAccounts;

        /// <summary>
        /// False while a worker runs; CanImportOrders returns it, so a second import cannot start
        /// until RunWorkerCompleted sets it back.
        /// </summary>
        private bool _canExecute = true;

        public ImportAmazonOrdersViewModel(BaseViewModel owner) : base(owner)
        {
            Header = "Import Amazon Orders";

            _dtAmznSellerAccounts = DbManager.GetAllAmznSellerAccounts();
            // The array and the list hold the same seller ids in table order, so every account
            // starts out selected.
            ListOfSellerAccounts = new string[_dtAmznSellerAccounts.Rows.Count];
            ListOfSellerAccountsSelected = new List<string>();
            int i = 0;
            foreach (DataRow row in _dtAmznSellerAccounts.Rows)
            {
                string sellerId = Convert.ToString(row["SellerId"]);
                ListOfSellerAccounts[i++] = sellerId;
                ListOfSellerAccountsSelected.Add(sellerId);
            }
        }

        private void ImportOrders()
        {
            if (!ValidateInputs()) return;

            // Cleared before the worker starts; the requery below makes the command ask
            // CanImportOrders again and disable its controls.
            _canExecute = false;

            var backgroundWorker = CreateBackgroundWorker();
            backgroundWorker.RunWorkerAsync(this);

            CommandManager.InvalidateRequerySuggested();
        }

        private bool CanImportOrders()
        {
            return _canExecute;
        }

        private bool ValidateInputs()
        {
            Message = null;

            if (ListOfSellerAccountsSelected == null || ListOfSellerAccountsSelected.Count == 0)
            {
                Message = new ErrorMessageType("At least one Amazon seller account must be selected");
                return false;
            }

            // MWS lists orders only from a creation date on.
            if (StartDate == null)
            {
                Message = new ErrorMessageType("Start date must be entered");
                return false;
            }

            // This is a lifted comparison on nullable dates, so a null EndDate makes it false. An
            // open-ended range therefore passes, and null goes on to ListOrders as the end date.
            if (EndDate < StartDate)
            {
                Message = new ErrorMessageType("End date cannot be earlier than Start date");
                return false;
            }

            return true;
        }

        protected override void DoWork(object sender, DoWorkEventArgs e)
        {
            Dictionary<string, List<string>> amazonOrderIdsBySellerId = new Dictionary<string, List<string>>();
            foreach (string sellerId in ListOfSellerAccountsSelected)
            {
                // A seller id that appears twice in the selection is queried only once.
                if (!amazonOrderIdsBySellerId.ContainsKey(sellerId))
                {
                    amazonOrderIdsBySellerId[sellerId] = ListOrderIds(sellerId);
                }
            }

            // Every seller's ids are gathered before any order is refreshed, so an exception while
            // listing one seller leaves DoWork before any refresh happens.
            RefreshAmazonOrdersViewModel refreshAmazonOrdersViewModel = new RefreshAmazonOrdersViewModel(this);
            refreshAmazonOrdersViewModel.RefreshSelectedOrers(amazonOrderIdsBySellerId);
        }

        protected override void RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            base.RunWorkerCompleted(sender, e);
            _canExecute = true;
            CommandManager.InvalidateRequerySuggested();
        }

        /// <summary>
        /// The ids of the seller's orders created between StartDate and EndDate, over all pages.
        /// </summary>
        private List<string> ListOrderIds(string sellerId)
        {
            List<string> orderIds = new List<string>();

            // The first account row of the seller is used, as in RefreshAmazonOrdersViewModel.
            DataRow drAccount = null;
            foreach (DataRow drAmznAcct in _dtAmznSellerAccounts.Rows)
            {
                // The as-cast yields null for a DBNull or non-string value, so such a row never
                // matches.
                if ((drAmznAcct["SellerId"] as string) == sellerId)
                {
                    drAccount = drAmznAcct;
                    break;
                }
            }
            // An unknown seller id sets an error message and yields an empty list; the loop in
            // DoWork still goes on to the other sellers.
            if (drAccount == null)
            {
                Message = new ErrorMessageType("Invalid amazon seller Id: " + sellerId);
                return orderIds;
            }

            // Enum.Parse throws when the stored text names no member of the enum; the exception
            // leaves DoWork before RefreshSelectedOrers is called.
            MWSClientCsRuntime.MarketplaceEnum marketPlace =
                (MWSClientCsRuntime.MarketplaceEnum)
                Enum.Parse(typeof(MWSClientCsRuntime.MarketplaceEnum),
                drAccount["MWSEnabledOn"] as string);
            List<String> allMarketPlaceIds = DbManager.GetAllAmznSellerMarketPlacesForSeller(sellerId);

            MarketplaceWebServiceOrders.MWSOrdersAPIManager mwsOrdersAPIManager =
                new MarketplaceWebServiceOrders.MWSOrdersAPIManager(drAccount["AccessKey"] as string, drAccount["SecretKey"] as string,
                MainWindowViewModel.ApplicationName, MainWindowViewModel.Instance.AppVersionString,
                sellerId, marketPlace, allMarketPlaceIds, LogManager);

            Message = new InfoMessageType("Reading the orders of Amazon seller " + sellerId);
            // Only this first request carries the date range; later pages are fetched by token
            // alone.
            MarketplaceWebServiceOrders.Model.ListOrdersResponse listOrdersResponse = mwsOrdersAPIManager.ListOrders(null, null, StartDate, EndDate);
            // A response without a result, or a result without orders, ends this seller with an
            // empty list.
            if (!listOrdersResponse.IsSetListOrdersResult())
            {
                return orderIds;
            }
            MarketplaceWebServiceOrders.Model.ListOrdersResult listOrdersResult = listOrdersResponse.ListOrdersResult;
            if (!listOrdersResult.IsSetOrders())
            {
                return orderIds;
            }
            AddOrderIds(orderIds, listOrdersResult.Orders);

            string nextToken = listOrdersResult.IsSetNextToken() ? listOrdersResult.NextToken : null;
            // Pages are read until the token is blank. For example, three pages where only the
            // first two carry a NextToken take one ListOrders call and two ListOrdersByNextToken
            // calls, and the ids of all three pages are added in order. A page missing its result
            // or orders stops the loop but keeps the ids already added.
            while (!string.IsNullOrWhiteSpace(nextToken))
            {
                MarketplaceWebServiceOrders.Model.ListOrdersByNextTokenResponse nextResponse = mwsOrdersAPIManager.ListOrdersByNextToken(nextToken);
                if (!nextResponse.IsSetListOrdersByNextTokenResult())
                {
                    break;
                }
                MarketplaceWebServiceOrders.Model.ListOrdersByNextTokenResult nextResult = nextResponse.ListOrdersByNextTokenResult;
                if (!nextResult.IsSetOrders())
                {
                    break;
                }
                AddOrderIds(orderIds, nextResult.Orders);
                nextToken = nextResult.IsSetNextToken() ? nextResult.NextToken : null;
            }
            return orderIds;
        }

        private static void AddOrderIds(List<string> orderIds, List<MarketplaceWebServiceOrders.Model.Order> orders)
        {
            foreach (MarketplaceWebServiceOrders.Model.Order order in orders)
            {
                orderIds.Add(order.AmazonOrderId);
            }
        }
    }
}
