/*
 * Shows sales rows from the transactions view and acts on the rows the user selects. Initialize
 * stores a condition, its parameter values, a view name and a site, and RefreshView builds the SQL
 * from these fields, so the refresh command runs the same query again. Each refresh empties the
 * selection before the new rows arrive. The selection feeds the order window, the clipboard copy
 * and the invoice printing. PrintHTMLInvoice fills the default template's user tags once and
 * collects distinct order IDs. It passes each ID to BuildHTMLInvoice, which fills the order
 * fields, repeats the transaction block and fills picture tags through FillPictureTags.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Text;
using Common;
using eBayAPIManager.ebaySvc;
using Main.DatabaseManager;
using Main.Helper;

namespace Main.ViewModel
{
    /// <summary>
    /// The sales grid: the transactions the transactions view returns for a condition, the rows the
    /// user selected, and a refresh that runs the same query again.
    /// </summary>
    public class ShowSalesViewModel : BaseViewModel
    {
        #region fields

        private RelayCommand _refreshViewCommand;
        private RelayCommand _showOrderDetailsCommand;

        private DataView _transactions;
        /// <summary>
        /// Rows of Transactions the user selected; RefreshView empties it so that no row of an
        /// earlier result stays selected.
        /// </summary>
        private List<DataRowView> _selectedTransactions;

        /// <summary>
        /// The query inputs Initialize stores, kept so that RefreshView can run the same query
        /// again later.
        /// </summary>
        private string _whereClause;
        private List<object> _whereClauseParameters;
        private string _viewName;
        private SiteCodeType? _siteCode;

        #endregion fields

        public ShowSalesViewModel(BaseViewModel owner)
            : base(owner)
        {
            Header = "Sales";
        }

        #region Properties

        /// <summary>
        /// Bulk operations on the selected sales need the subscription level BLManager names for
        /// the feature.
        /// </summary>
        public static bool IsBulkOperationsAvailableToUser
        {
            // Read anew on each get, so the answer follows BLManager rather than a value held
            // here.
            get { return BLManager.IsFeatureAvailableToUser(FeatureIDEnum.BulkOperations); }
        }

        public DataView Transactions
        {
            get { return _transactions; }
            set { SetNotifyingProperty(() => Transactions, ref _transactions, value); }
        }

        public List<DataRowView> SelectedTransactions
        {
            get { return _selectedTransactions; }
            set { SetNotifyingProperty(() => SelectedTransactions, ref _selectedTransactions, value); }
        }

        public RelayCommand RefreshViewCommand
        {
            get
            {
                // Built on the first read and then reused, so every binding gets the same command
                // instance.
                if (_refreshViewCommand == null)
                {
                    _refreshViewCommand = new RelayCommand(p => this.RefreshView(), false);
                }
                return _refreshViewCommand;
            }
        }

        public RelayCommand ShowOrderDetailsCommand
        {
            get
            {
                if (_showOrderDetailsCommand == null)
                {
                    _showOrderDetailsCommand = new RelayCommand(p => this.ShowOrderDetails(), false);
                }
                return _showOrderDetailsCommand;
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Shows the transactions that meet whereClause (blank: all), whose values @p1, @p2, ...
        /// are whereClauseParameters in order, with the columns of the named view (null: the
        /// default view) and, when given, only those of one site.
        /// </summary>
        public void Initialize(string whereClause, List<object> whereClauseParameters, string viewName, SiteCodeType? siteCode)
        {
            _whereClause = whereClause;
            _whereClauseParameters = whereClauseParameters;
            _viewName = viewName;
            _siteCode = siteCode;
            RefreshView();
        }

        private void RefreshView()
        {
            // The view SQL depends on the view name and the site. The condition below is joined
            // with AND, so this SQL has to end inside a WHERE clause.
            string sql = DbManager.GetTransactionsViewSQL(_viewName, _siteCode);
            if (!String.IsNullOrWhiteSpace(_whereClause))
            {
                // Example: a condition of "Total > @p1" gives "... AND Total > @p1".
                sql += " AND " + _whereClause;
            }

            DbParameter[] parameters = null;
            // Without parameter values, parameters stays null. With values, there is one parameter
            // per value, in list order, so the first value binds @p1.
            if (_whereClauseParameters != null && _whereClauseParameters.Count > 0)
            {
                parameters = DbManager.GetDbParameters(_whereClauseParameters.Count);
                for (int i = 0; i < _whereClauseParameters.Count; i++)
                {
                    // A null value is passed as DBNull.Value, the form ADO.NET parameters take for
                    // a database NULL.
                    parameters[i].Value = _whereClauseParameters[i] ?? DBNull.Value;
                }
            }

            // The selection is emptied first, as its row views belong to the view about to be
            // replaced.
            SelectedTransactions = new List<DataRowView>();
            Transactions = DbManager.ExecuteSelectSQL(sql, parameters).AsDataView();
        }

        /// <summary>
        /// Opens the order of the first selected sale.
        /// </summary>
        private void ShowOrderDetails()
        {
            // With nothing selected the command does nothing; with several rows selected, only the
            // first row's order opens.
            if (SelectedTransactions == null || SelectedTransactions.Count == 0)
            {
                return;
            }

            // Convert.ToString turns a DBNull order ID into an empty string, which then goes to
            // the lookup like any other ID.
            string orderID = Convert.ToString(SelectedTransactions[0]["OrderID"]);
            DataTable dtOrder = DbManager.GetOrderByID(orderID);
            if (dtOrder == null || dtOrder.Rows.Count == 0)
            {
                // A missing order is reported through Message and opens no window.
                Message = new ErrorMessageType("Order " + orderID + " is not in the database.");
                return;
            }

            AddViewModel(new OrderViewModel(this, dtOrder.Rows[0]));
        }

        /// <summary>
        /// Copies the selected sales (all when none is selected) to the clipboard, as XML or as
        /// tab-separated text, with the column names when withHeader.
        /// </summary>
        internal void SendToClipboard(System.Windows.Controls.Control grid, bool asXML, bool withHeader)
        {
            if (Transactions == null)
            {
                return;
            }
            // CopyRows returns the number of rows copied, which the message reports, e.g. "3 sales
            // copied to the clipboard."
            int count = ClipboardHelper.CopyRows(grid, Transactions, SelectedTransactions, asXML, withHeader);
            Message = new InfoMessageType(count + " sales copied to the clipboard.");
        }

        /// <summary>
        /// Writes an HTML invoice for each order of the selected sales, from the default invoice
        /// template, to a temporary file: each [[Tag]] gets the order's value (a user defined tag
        /// its HTML) and the SaleTransaction block is repeated for each transaction of the order.
        /// Returns the files written.
        /// </summary>
        public List<string> PrintHTMLInvoice()
        {
            List<string> invoiceFiles = new List<string>();
            // An empty selection returns an empty list rather than null.
            if (SelectedTransactions == null || SelectedTransactions.Count == 0)
            {
                Message = new ErrorMessageType("Please select the sales to print the invoices of.");
                return invoiceFiles;
            }
            // If more than one template is marked as default, only the first row returned is used.
            DataTable dtTemplate = DbManager.ExecuteSelectSQL("SELECT HTMLContent FROM " + TableNamesEnum.InvoiceTemplates + " WHERE IsDefault = 'true'");
            if (dtTemplate == null || dtTemplate.Rows.Count == 0)
            {
                Message = new ErrorMessageType("There is no default invoice template.");
                return invoiceFiles;
            }
            string template = dtTemplate.Rows[0]["HTMLContent"] as string;
            DataTable dtTags = DbManager.GetAllUserDefinedInvoiceTemplateTags();
            // User defined tags are replaced once in the shared template, before any order is
            // filled. A tag's HTML may therefore hold order tags such as [[BuyerName]], which are
            // filled for each order below.
            foreach (DataRow drTag in dtTags.Rows)
            {
                template = template.Replace("[[" + drTag["TagName"] + "]]", drTag["HTMLContent"] as string);
            }

            List<string> orderIDs = new List<string>();
            // Each selected sale is looked up by its OrderLineItemID to find its order, and each
            // order is listed once. Two selected lines of order A and one of order B give the list
            // A, B and two invoices. A line matching no transaction is skipped.
            foreach (DataRowView drvTransaction in SelectedTransactions)
            {
                DbParameter[] parameters = DbManager.GetDbParameters(1);
                parameters[0].Value = Convert.ToString(drvTransaction["OrderLineItemID"]);
                DataTable dtOrderID = DbManager.ExecuteSelectSQL("SELECT OrderID FROM " + TableNamesEnum.Transactions + " WHERE OrderLineItemID = @p1", parameters);
                if (dtOrderID != null && dtOrderID.Rows.Count > 0 && !orderIDs.Contains(dtOrderID.Rows[0]["OrderID"] as string))
                {
                    orderIDs.Add(dtOrderID.Rows[0]["OrderID"] as string);
                }
            }

            foreach (string orderID in orderIDs)
            {
                // Characters not allowed in file names become underscores, e.g. order ID 12/34
                // gives Invoice_12_34.html. Printing the same order again writes over that file.
                string invoiceFile = Path.Combine(Path.GetTempPath(), "Invoice_" + string.Join("_", orderID.Split(Path.GetInvalidFileNameChars())) + ".html");
                File.WriteAllText(invoiceFile, BuildHTMLInvoice(template, orderID));
                invoiceFiles.Add(invoiceFile);
            }
            return invoiceFiles;
        }

        private static string BuildHTMLInvoice(string template, string orderID)
        {
            DbParameter[] parameters = DbManager.GetDbParameters(1);
            parameters[0].Value = orderID;
            // The order row comes with the buyer's shipping address and the seller account joined
            // in. The outer joins leave those columns DBNull when nothing matches, and they become
            // empty text below.
            DataRow drOrder = DbManager.ExecuteSelectSQL("SELECT o.*, a.Name AS BuyerName, a.Street AS BuyerStreet, a.Street1 AS BuyerStreet1, a.Street2 AS BuyerStreet2, a.CityName AS BuyerCity, "
                + "a.StateOrProvince AS BuyerStateOrProvince, a.PostalCode AS BuyerPostalCode, a.CountryName AS BuyerCountryName, a.Phone AS BuyerPhone, "
                + "s.Name AS SellerName, s.Street AS SellerStreet, s.Street1 AS SellerStreet1, s.Street2 AS SellerStreet2, s.CityName AS SellerCity, "
                + "s.StateOrProvince AS SellerStateOrProvince, s.PostalCode AS SellerPostalCode, s.CountryName AS SellerCountryName, s.BusinessName AS CompanyName FROM " + TableNamesEnum.Orders + " o "
                + "LEFT OUTER JOIN " + TableNamesEnum.Addresses + " a ON a.AddressID = o.ShippingAddressID LEFT OUTER JOIN " + TableNamesEnum.eBaySellerAccounts + " s ON s.UserID = o.SellerUserID "
                + "WHERE o.OrderID = @p1", parameters).Rows[0];
            parameters = DbManager.GetDbParameters(1);
            parameters[0].Value = orderID;
            // Each transaction of the order comes with its listing's title and product through an
            // outer join, so a transaction without a listing still gets a row.
            DataTable dtTransactions = DbManager.ExecuteSelectSQL("SELECT t.ItemID, t.QuantityPurchased, t.TransactionPrice, l.Title, l.ProductID FROM " + TableNamesEnum.Transactions + " t "
                + "LEFT OUTER JOIN " + TableNamesEnum.Listing + " l ON l.eBayItemID = t.ItemID WHERE t.OrderID = @p1", parameters);

            string html = template;
            foreach (string column in new[] { "BuyerName", "BuyerStreet", "BuyerStreet1", "BuyerStreet2", "BuyerCity", "BuyerStateOrProvince", "BuyerPostalCode", "BuyerCountryName", "BuyerPhone",
                "SellerName", "SellerStreet", "SellerStreet1", "SellerStreet2", "SellerCity", "SellerStateOrProvince", "SellerPostalCode", "SellerCountryName", "CompanyName", "Currency" })
            {
                // These tags are replaced across the whole document, transaction block included,
                // so a header tag inside the block shows the order's value in every row.
                html = html.Replace("[[" + column + "]]", Convert.ToString(drOrder[column]));
            }
            html = html.Replace("[[SaleDate]]", drOrder["CreatedTime"] == DBNull.Value ? string.Empty : ((DateTime)drOrder["CreatedTime"]).ToLocalTime().ToShortDateString());
            html = html.Replace("[[ShippingServiceDescription]]", Convert.ToString(drOrder["ShippingServiceSelected"]));
            // Money fields use two decimals, e.g. 7.5 gives 7.50; a DBNull value gives empty text.
            html = html.Replace("[[ShippingCharged]]", String.Format("{0:0.00}", drOrder["ShippingServiceCost"]));
            html = html.Replace("[[SalesTaxAmount]]", String.Format("{0:0.00}", drOrder["SalesTaxAmount"]));
            html = html.Replace("[[AdjustmentAmount]]", String.Format("{0:0.00}", drOrder["AdjustmentAmount"]));
            html = html.Replace("[[OrderTotal]]", String.Format("{0:0.00}", drOrder["Total"]));

            // The block inside the SaleTransaction element is written once for each transaction.
            int blockStart = html.IndexOf("id='SaleTransaction'>");
            // The block runs from just after the marker to the first </div> after it, so it must
            // not hold a </div> of its own. Without the marker or a closing tag, the block is
            // empty and the document keeps its text here.
            int blockEnd = blockStart < 0 ? -1 : html.IndexOf("</div>", blockStart);
            string block = blockEnd < 0 ? string.Empty : html.Substring(blockStart + "id='SaleTransaction'>".Length, blockEnd - blockStart - "id='SaleTransaction'>".Length);
            StringBuilder rows = new StringBuilder();
            int totalQuantity = 0;
            foreach (DataRow drTransaction in dtTransactions.Rows)
            {
                // A missing quantity or price counts as 0, so the row and the total are still
                // filled.
                int quantity = drTransaction["QuantityPurchased"] == DBNull.Value ? 0 : Convert.ToInt32(drTransaction["QuantityPurchased"]);
                decimal unitPrice = drTransaction["TransactionPrice"] == DBNull.Value ? 0 : Convert.ToDecimal(drTransaction["TransactionPrice"]);
                totalQuantity += quantity;
                // The subtotal is quantity times unit price, e.g. 3 at 4.50 gives 13.50.
                string row = block.Replace("[[ItemID]]", Convert.ToString(drTransaction["ItemID"])).Replace("[[ItemTitle]]", Convert.ToString(drTransaction["Title"]))
                    .Replace("[[Quantity]]", quantity.ToString()).Replace("[[UnitPrice]]", String.Format("{0:0.00}", unitPrice)).Replace("[[SubTotal]]", String.Format("{0:0.00}", quantity * unitPrice));
                // Picture tags in a row are filled with that row's own product before the whole
                // document is filled, otherwise every row would show the first product's pictures.
                rows.Append(FillPictureTags(row, drTransaction["ProductID"]));
            }
            if (blockEnd >= 0)
            {
                // Only the text between the marker and the </div> is swapped for the joined rows;
                // the marker and the closing tag stay.
                html = html.Substring(0, blockStart + "id='SaleTransaction'>".Length) + rows + html.Substring(blockEnd);
            }
            html = html.Replace("[[TotalQuantity]]", totalQuantity.ToString());
            // Picture tags left outside the rows take the first transaction's product; with no
            // transactions they stay as written.
            return dtTransactions.Rows.Count > 0 ? FillPictureTags(html, dtTransactions.Rows[0]["ProductID"]) : html;
        }

        /// <summary>
        /// [[Picture1]] to [[Picture12]]: the uploaded pictures of the product, in their order.
        /// </summary>
        private static string FillPictureTags(string html, object productID)
        {
            // The picture query is skipped when the text has no picture tag or there is no
            // product.
            if (!html.Contains("[[Picture") || productID == DBNull.Value)
            {
                return html;
            }
            DbParameter[] parameters = DbManager.GetDbParameters(1);
            parameters[0].Value = productID;
            DataTable dtPictures = DbManager.ExecuteSelectSQL("SELECT p.UploadedPath FROM " + TableNamesEnum.ProductPictures + " pp INNER JOIN " + TableNamesEnum.Pictures
                + " p ON p.PictureID = pp.PictureID WHERE pp.ProductID = @p1 ORDER BY pp.Sno", parameters);
            // Pictures go to tags in Sno order. With two pictures, [[Picture1]] and [[Picture2]]
            // get their paths and [[Picture3]] to [[Picture12]] become empty.
            for (int i = 12; i >= 1; i--)
            {
                html = html.Replace("[[Picture" + i + "]]", i <= dtPictures.Rows.Count ? Convert.ToString(dtPictures.Rows[i - 1]["UploadedPath"]) : string.Empty);
            }
            return html;
        }

        #endregion Methods
    }
}
