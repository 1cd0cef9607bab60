/*
 * Loads the Amazon order items of a configured database view for a grid, and turns the rows the
 * user selects into printable invoices or clipboard text. The view fills SelectedTransactions.
 * PrintHTMLInvoice reduces those rows to their distinct order ids, reads each order and its items
 * again from the database, and hands them to BuildHTMLInvoice. BuildHTMLInvoice fills the shared
 * invoice template, and one HTML file per order is written to the temp folder. SendToClipboard
 * passes the grid, the loaded view and the selection to ClipboardHelper and reports the count it
 * returns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows;
using Common;

namespace Main.ViewModel
{
    /// <summary>
    /// The Amazon order items saved in the database, one row per item joined to its order. Selected
    /// rows can be printed as one HTML invoice per order or copied to the clipboard.
    /// </summary>
    public class ManageAmznOrdersViewModel : BaseViewModel
    {
        #region Private Members

        /// <summary>
        /// Backing field of Transactions; the setter raises change notification, so a grid bound to
        /// it picks up a new view.
        /// </summary>
        private DataView _transactions;

        #endregion

        #region Constructor

        public ManageAmznOrdersViewModel(BaseViewModel owner)
            : base(owner)
        {
            Header = "Manage Amazon Orders";
            // The name of the database view to show comes from the settings table.
            // GetAmznTransactionsViewSQL turns it into the query run on the next line, so changing
            // the setting changes the rows and columns this screen loads.
            string viewName = DbManager.GetSettingValue(Main.DataObject.SettingNameEnum.DefaultAmznSalesViewName);
            Transactions = DbManager.ExecuteSelectSQL(DbManager.GetAmznTransactionsViewSQL(viewName)).DefaultView;
        }

        #endregion

        #region Public properties

        public DataView Transactions
        {
            get { return _transactions; }
            set { SetNotifyingProperty(() => Transactions, ref _transactions, value); }
        }

        /// <summary>
        /// Set by the view from the grid's selection; it may be null or empty, which
        /// PrintHTMLInvoice reports as an error.
        /// </summary>
        public List<DataRowView> SelectedTransactions { get; set; }

        #endregion

        #region Actions on the selected transactions

        /// <summary>
        /// Writes one invoice page per order of the selected transactions and returns the pages'
        /// file addresses. Null when nothing is selected.
        /// </summary>
        internal List<string> PrintHTMLInvoice()
        {
            if (SelectedTransactions == null || SelectedTransactions.Count == 0)
            {
                Message = new ErrorMessageType("Please select the orders to be printed.");
                return null;
            }

            // Several selected rows can be items of one order, so each id is kept once, in
            // first-seen order, giving one invoice per order. Rows for items A1 and A2 of order X
            // and item B1 of order Y give [X, Y] and two pages.
            List<string> orderIds = new List<string>();
            foreach (DataRowView drv in SelectedTransactions)
            {
                string orderId = Convert.ToString(drv["AmazonOrderId"]);
                if (!orderIds.Contains(orderId))
                {
                    orderIds.Add(orderId);
                }
            }

            // The seller accounts are read once and shared by every invoice, which looks up its
            // seller name in them.
            DataTable dtAmznSellerAccounts = DbManager.GetAllAmznSellerAccounts();
            List<string> invoicePages = new List<string>();
            foreach (string orderId in orderIds)
            {
                DataTable dtOrder = DbManager.GetAmznOrderByID(orderId);
                // An order id with no row in the orders table is skipped without a message. The
                // returned list can therefore be shorter than the number of distinct orders, or
                // empty, but it is not null.
                if (dtOrder.Rows.Count == 0)
                {
                    continue;
                }
                string html = BuildHTMLInvoice(dtOrder.Rows[0], DbManager.GetAllAmznTransactionsForOrder(orderId), dtAmznSellerAccounts);
                // The file name depends only on the order id, so printing the same order again
                // overwrites its earlier page in the temp folder.
                string fileName = Path.Combine(Path.GetTempPath(), "AmznInvoice_" + orderId + ".html");
                File.WriteAllText(fileName, html, Encoding.GetEncoding("ISO-8859-1"));
                // The absolute URI turns the path into a file: address that a browser control can
                // open.
                invoicePages.Add(new Uri(fileName).AbsoluteUri);
            }
            return invoicePages;
        }

        /// <summary>
        /// Copies the selected rows (all rows when none is selected) as tab-separated text, or as
        /// XML, to the clipboard.
        /// </summary>
        internal void SendToClipboard(System.Windows.Controls.Control grid, bool asXML, bool withHeader)
        {
            // When no view is loaded, nothing is copied and no message is shown.
            DataView dv = Transactions;
            if (dv == null)
            {
                return;
            }
            // ClipboardHelper does the copying and returns the number of rows copied, which the
            // message reports.
            int count = Main.Helper.ClipboardHelper.CopyRows(grid, dv, SelectedTransactions, asXML, withHeader);
            Message = new InfoMessageType(count + " transactions copied to the clipboard.");
        }

        #endregion

        #region Helper methods

        /// <summary>
        /// Fills InvoiceTemplate.INVOICE_TEMPLATE from the order row and its item rows. The item row
        /// of the template is repeated for each item; adjustments are what the order total holds
        /// beyond items, shipping and tax.
        /// </summary>
        internal static string BuildHTMLInvoice(DataRow drOrder, DataTable dtOrderItems, DataTable dtAmznSellerAccounts)
        {
            string html = InvoiceTemplate.INVOICE_TEMPLATE;

            // The item row is the text from the SaleTransaction div up to the first closing div
            // after it. The template must contain that div, and the row may hold no nested div, or
            // the cut would end at the inner one.
            const string itemRowStart = "<div id='SaleTransaction'>";
            int start = html.IndexOf(itemRowStart);
            int end = html.IndexOf("</div>", start) + "</div>".Length;
            string itemRowTemplate = html.Substring(start, end - start);

            StringBuilder itemRows = new StringBuilder();
            // Running sums over the item rows. They feed the shipping, tax and adjustment fields,
            // and they stand in for the order total when it is missing.
            int totalQuantity = 0;
            decimal itemsTotal = 0, shippingTotal = 0, taxTotal = 0;
            foreach (DataRow drItem in dtOrderItems.Rows)
            {
                // A missing quantity counts as zero, which the unit price below handles.
                int quantity = drItem["QuantityOrdered"] == DBNull.Value ? 0 : Convert.ToInt32(drItem["QuantityOrdered"]);
                // ItemPrice holds the price of the whole line, so the unit price shown is that
                // price divided by the quantity: 30.00 for 3 items gives 10.00. A zero quantity
                // shows the line price itself instead of dividing by zero.
                decimal itemPrice = GetAmount(drItem, "ItemPrice_Amount");
                totalQuantity += quantity;
                itemsTotal += itemPrice;
                shippingTotal += GetAmount(drItem, "ShippingPrice_Amount");
                // Tax on the item and tax on its shipping go into one sales tax figure.
                taxTotal += GetAmount(drItem, "ItemTax_Amount") + GetAmount(drItem, "ShippingTax_Amount");

                // Amazon's ItemPrice is the price of the whole line.
                itemRows.Append(itemRowTemplate
                    .Replace("[[ItemID]]", Encode(drItem["ASIN"]))
                    .Replace("[[ItemTitle]]", Encode(drItem["Title"]))
                    .Replace("[[Quantity]]", quantity.ToString())
                    .Replace("[[UnitPrice]]", FormatAmount(quantity == 0 ? itemPrice : itemPrice / quantity))
                    .Replace("[[SubTotal]]", FormatAmount(itemPrice)));
            }
            // The single template row is replaced by all the filled rows. With no items it is
            // replaced by nothing, and the totals stay zero.
            html = html.Substring(0, start) + itemRows.ToString() + html.Substring(end);

            // With no stored order total, the sum of items, shipping and tax is used, which makes
            // the adjustment below zero.
            decimal orderTotal = drOrder["OrderTotal_Amount"] == DBNull.Value ? itemsTotal + shippingTotal + taxTotal : Convert.ToDecimal(drOrder["OrderTotal_Amount"]);

            // Seller ids are compared as strings. With no matching account, both the company name
            // and the seller name stay empty.
            string sellerName = string.Empty;
            foreach (DataRow drAccount in dtAmznSellerAccounts.Rows)
            {
                if (Convert.ToString(drAccount["SellerId"]) == Convert.ToString(drOrder["SellerId"]))
                {
                    sellerName = Convert.ToString(drAccount["AccountName"]);
                    break;
                }
            }

            // The buyer name prefers the shipping Name and falls back to BuyerName, and the
            // country field receives the country code as stored. Seller address fields are
            // blanked. The adjustment is whatever the total holds beyond the sums: a total of
            // 45.00 with items 30.00, shipping 5.00 and tax 4.00 gives 6.00, and a total of 35.00
            // gives -4.00. The sale date uses the current culture's short date form.
            html = html.Replace("[[CompanyName]]", Encode(sellerName))
                .Replace("[[BuyerName]]", Encode(drOrder["Name"] == DBNull.Value ? drOrder["BuyerName"] : drOrder["Name"]))
                .Replace("[[BuyerStreet]]", Encode(drOrder["AddressLine1"]))
                .Replace("[[BuyerStreet1]]", Encode(drOrder["AddressLine2"]))
                .Replace("[[BuyerStreet2]]", Encode(drOrder["AddressLine3"]))
                .Replace("[[BuyerCity]]", Encode(drOrder["City"]))
                .Replace("[[BuyerStateOrProvince]]", Encode(drOrder["StateOrRegion"]))
                .Replace("[[BuyerPostalCode]]", Encode(drOrder["PostalCode"]))
                .Replace("[[BuyerCountryName]]", Encode(drOrder["CountryCode"]))
                .Replace("[[BuyerPhone]]", Encode(drOrder["Phone"]))
                .Replace("[[SellerName]]", Encode(sellerName))
                .Replace("[[SellerStreet]]", string.Empty)
                .Replace("[[SellerStreet1]]", string.Empty)
                .Replace("[[SellerStreet2]]", string.Empty)
                .Replace("[[SellerCity]]", string.Empty)
                .Replace("[[SellerStateOrProvince]]", string.Empty)
                .Replace("[[SellerPostalCode]]", string.Empty)
                .Replace("[[SellerCountryName]]", string.Empty)
                .Replace("[[SaleDate]]", drOrder["PurchaseDate"] == DBNull.Value ? string.Empty : Convert.ToDateTime(drOrder["PurchaseDate"]).ToShortDateString())
                .Replace("[[ShippingServiceDescription]]", Encode(drOrder["ShipServiceLevel"]))
                .Replace("[[ShippingCharged]]", FormatAmount(shippingTotal))
                .Replace("[[SalesTaxAmount]]", FormatAmount(taxTotal))
                .Replace("[[AdjustmentAmount]]", FormatAmount(orderTotal - itemsTotal - shippingTotal - taxTotal))
                .Replace("[[TotalQuantity]]", totalQuantity.ToString())
                .Replace("[[OrderTotal]]", FormatAmount(orderTotal))
                .Replace("[[Currency]]", Encode(drOrder["OrderTotal_CurrencyCode"]));
            return html;
        }

        private static decimal GetAmount(DataRow dr, string columnName)
        {
            // A database null counts as zero, so a missing shipping or tax amount does not stop
            // the sums.
            return dr[columnName] == DBNull.Value ? 0 : Convert.ToDecimal(dr[columnName]);
        }

        private static string FormatAmount(decimal amount)
        {
            // Invariant culture keeps the decimal point a '.' whatever the user's regional
            // settings. The value is rounded to two places with no group separators, so 1234.5
            // gives 1234.50 and 3.333 gives 3.33.
            return amount.ToString("0.00", CultureInfo.InvariantCulture);
        }

        private static string Encode(object value)
        {
            // Convert.ToString turns null and DBNull into an empty string. HtmlEncode escapes
            // characters such as < and &, so database text is shown as text and not read as
            // markup.
            return System.Net.WebUtility.HtmlEncode(Convert.ToString(value));
        }

        #endregion
    }
}
