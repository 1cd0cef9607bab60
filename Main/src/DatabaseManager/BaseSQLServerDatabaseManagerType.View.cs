/*
 * Reads and writes eBay transaction rows, records buyer and seller feedback, looks up users, and
 * stores saved grid view layouts in SQL Server. Transaction data is merged into an in-memory
 * DataTable keyed by OrderLineItemID and is not written to the database there. Received feedback
 * is written per line item, and each updated row is then checked against stored settings to decide
 * whether a low-priority automatic-feedback queue entry is inserted. A view is saved by
 * reconciling its ViewColumns rows with the incoming definition before saving its Views row, and
 * reading a view can append hidden mandatory columns in memory. Most methods take an optional
 * connection and transaction and pass them to ExecuteSQL or ExecuteSelectSQL, so callers can run
 * several of them as one unit.
 */
using eBayAPIManager.ebaySvc;
using Main.DataObject;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace Main.DatabaseManager
{
    public abstract partial class BaseSQLServerDatabaseManagerType
    {
        /// <summary>
        /// Merges one transaction into dtTransactions in memory and runs no UPDATE or INSERT
        /// itself; the caller must save the table afterwards. A row already holding the same
        /// OrderLineItemID is edited in place, otherwise a new row is built and appended at the
        /// end.
        /// </summary>
        private void UpdateTransactionData(DataTable dtTransactions, TransactionDOType transactionDO)
        {
            // The ID is put between quotes in a DataTable filter expression; if several rows
            // match, only the first is updated.
            DataRow[] drExistingRows = dtTransactions.Select(string.Format("OrderLineItemID = '{0}'", transactionDO.OrderLineItemID));

            DataRow drExisting = null;
            bool isInsert = false;

            if (drExistingRows.Length > 0)
            {
                drExisting = drExistingRows[0];
            }
            else
            {
                // A new row starts with its cost and commission columns set to 0 so they are not
                // null. Apart from ItemCost, these columns are never copied from transactionDO, so
                // on an existing row they keep their stored values.
                drExisting = dtTransactions.NewRow();
                isInsert = true;

                drExisting["ConsignorCommission"] = 0;
                drExisting["AmountPayableToConsignor"] = 0;
                drExisting["InsuranceCost"] = 0;
                drExisting["InsuranceValue"] = 0;
                drExisting["ItemCost"] = 0;
                drExisting["ShippingCost"] = 0;
                drExisting["PaypalFees"] = 0;
                drExisting["AdjustmentCost"] = 0;
                drExisting["ExchangeRate"] = 0;
                drExisting["ExchangeRate2"] = 0;
            }

            SetFieldValue(drExisting, "OrderLineItemID", transactionDO.OrderLineItemID);
            SetFieldValue(drExisting, "ItemID", transactionDO.ItemID);
            SetFieldValue(drExisting, "TransactionID", transactionDO.TransactionID);
            SetFieldValue(drExisting, "OrderID", transactionDO.OrderID);
            SetFieldValue(drExisting, "ActualHandlingCost", transactionDO.ActualHandlingCost);
            SetFieldValue(drExisting, "ActualShippingCost", transactionDO.ActualShippingCost);
            SetFieldValue(drExisting, "AdjustmentAmount", transactionDO.AdjustmentAmount);
            SetFieldValue(drExisting, "AmountPaid", transactionDO.AmountPaid);
            SetFieldValue(drExisting, "BestOfferSale", transactionDO.BestOfferSale);
            SetFieldValue(drExisting, "BuyerGuaranteePrice", transactionDO.BuyerGuaranteePrice);
            SetFieldValue(drExisting, "BuyerPaidStatus", transactionDO.BuyerPaidStatus);
            SetFieldValue(drExisting, "ConvertedAdjustmentAmount", transactionDO.ConvertedAdjustmentAmount);
            SetFieldValue(drExisting, "ConvertedAmountPaid", transactionDO.ConvertedAmountPaid);
            SetFieldValue(drExisting, "ConvertedTransactionPrice", transactionDO.ConvertedTransactionPrice);
            SetFieldValue(drExisting, "CreatedDate", transactionDO.CreatedDate);
            SetFieldValue(drExisting, "DepositType", transactionDO.DepositType);

            // Feedback-left columns are overwritten only when the incoming data carries comment
            // text. For example, an existing row holding a comment keeps it when a later sync
            // arrives with blank text, while a new row without text gets FeedbackLeft = false.
            if (!string.IsNullOrWhiteSpace(transactionDO.FeedbackLeft_CommentText))
            {
                SetFieldValue(drExisting, "FeedbackLeft", transactionDO.FeedbackLeft);
                SetFieldValue(drExisting, "FeedbackLeft_CommentText", transactionDO.FeedbackLeft_CommentText);
                SetFieldValue(drExisting, "FeedbackLeft_CommentType", transactionDO.FeedbackLeft_CommentType);
            }
            else if (isInsert)
            {
                SetFieldValue(drExisting, "FeedbackLeft", false);
            }

            // Same rule for feedback received: blank incoming text keeps the stored values, and
            // only a new row is set to false.
            if (!string.IsNullOrWhiteSpace(transactionDO.FeedbackReceived_CommentText))
            {
                SetFieldValue(drExisting, "FeedbackReceived", transactionDO.FeedbackReceived);
                SetFieldValue(drExisting, "FeedbackReceived_CommentText", transactionDO.FeedbackReceived_CommentText);
                SetFieldValue(drExisting, "FeedbackReceived_CommentType", transactionDO.FeedbackReceived_CommentType);
            }
            else if (isInsert)
            {
                SetFieldValue(drExisting, "FeedbackReceived", false);
            }

            // A fee of zero or less never clears a stored fee; on a new row the column is then
            // left unset rather than written as 0.
            if (transactionDO.FinalValueFee > 0)
            {
                SetFieldValue(drExisting, "FinalValueFee", transactionDO.FinalValueFee);
            }

            SetFieldValue(drExisting, "IntangibleItem", transactionDO.IntangibleItem);
            SetFieldValue(drExisting, "InvoiceSentTime", transactionDO.InvoiceSentTime);
            SetFieldValue(drExisting, "IsMultiLegShipping", transactionDO.IsMultiLegShipping);
            SetFieldValue(drExisting, "LCRP_ProStoresStoreName", transactionDO.LCRP_ProStoresStoreName);
            SetFieldValue(drExisting, "LCRP_SellerThirdPartyUsername", transactionDO.LCRP_SellerThirdPartyUsername);
            SetFieldValue(drExisting, "PaisaPayID", transactionDO.PaisaPayID);
            SetFieldValue(drExisting, "PayPalEmailAddress", transactionDO.PayPalEmailAddress);
            SetFieldValue(drExisting, "Platform", transactionDO.Platform);
            SetFieldValue(drExisting, "QuantityPurchased", transactionDO.QuantityPurchased);
            SetFieldValue(drExisting, "RefundAmount", transactionDO.RefundAmount);
            SetFieldValue(drExisting, "SellerContactBuyerByEmail", transactionDO.SellerContactBuyerByEmail);
            SetFieldValue(drExisting, "SellerPaidStatus", transactionDO.SellerPaidStatus);
            SetFieldValue(drExisting, "ShipmentTrackingDetails", transactionDO.ShipmentTrackingDetails);
            SetFieldValue(drExisting, "Status_BuyerSelectedShipping", transactionDO.Status_BuyerSelectedShipping);
            SetFieldValue(drExisting, "Status_CheckoutStatus", transactionDO.Status_CheckoutStatus);
            SetFieldValue(drExisting, "Status_CompleteStatus", transactionDO.Status_CompleteStatus);
            SetFieldValue(drExisting, "Status_eBayPaymentStatus", transactionDO.Status_eBayPaymentStatus);
            SetFieldValue(drExisting, "Status_IntegratedMerchantCreditCardEnabled", transactionDO.Status_IntegratedMerchantCreditCardEnabled);
            SetFieldValue(drExisting, "Status_LastTimeModified", transactionDO.Status_LastTimeModified);
            SetFieldValue(drExisting, "Status_PaymentHoldStatus", transactionDO.Status_PaymentHoldStatus);
            SetFieldValue(drExisting, "Status_PaymentMethodUsed", transactionDO.Status_PaymentMethodUsed);

            // Same rule as the fee: only a positive tax amount is written, so a later zero does
            // not erase a stored amount.
            if (transactionDO.Taxes_TotalTaxAmount > 0)
            {
                SetFieldValue(drExisting, "Taxes_TotalTaxAmount", transactionDO.Taxes_TotalTaxAmount);
            }

            SetFieldValue(drExisting, "TotalPrice", transactionDO.TotalPrice);
            SetFieldValue(drExisting, "TotalTransactionPrice", transactionDO.TotalTransactionPrice);
            SetFieldValue(drExisting, "TransactionPrice", transactionDO.TransactionPrice);

            // The nullable site ID is stored as its string form, and a null ID leaves the column
            // as it was.
            if (transactionDO.TransactionSiteID.HasValue)
            {
                SetFieldValue(drExisting, "TransactionSiteID", transactionDO.TransactionSiteID.ToString());
            }

            SetFieldValue(drExisting, "UnpaidItem_Status", transactionDO.UnpaidItem_Status);
            SetFieldValue(drExisting, "UnpaidItem_Type", transactionDO.UnpaidItem_Type);
            SetFieldValue(drExisting, "Variation_Quantity", transactionDO.Variation_Quantity);
            SetFieldValue(drExisting, "Variation_SKU", transactionDO.Variation_SKU);
            SetFieldValue(drExisting, "Variation_StartPrice", transactionDO.Variation_StartPrice);
            SetFieldValue(drExisting, "Variation_UnitCost", transactionDO.Variation_UnitCost);
            SetFieldValue(drExisting, "Variation_UnitsAvailable", transactionDO.Variation_UnitsAvailable);
            SetFieldValue(drExisting, "BuyerEmailAddress", transactionDO.BuyerEmailAddress);
            SetFieldValue(drExisting, "ConsignorID", transactionDO.ConsignorID);
            SetFieldValue(drExisting, "ConsignorPolicyID", transactionDO.ConsignorPolicyID);

            // Item cost is looked up only when the row is created, so later changes to the
            // product's average cost do not rewrite existing transactions. Each new row runs one
            // extra query here.
            if (isInsert)
            {
                decimal itemCost = GetItemCostForItem(transactionDO.ItemID);
                SetFieldValue(drExisting, "ItemCost", itemCost);
            }

            SetFieldValue(drExisting, "CFNamesAndValues", transactionDO.CFNamesAndValues);

            if (transactionDO.ListingSiteID.HasValue)
            {
                SetFieldValue(drExisting, "ListingSiteID", transactionDO.ListingSiteID.ToString());
            }

            // The row is appended only after every field is set; an existing row was edited in
            // place and needs no add.
            if (isInsert)
            {
                dtTransactions.Rows.Add(drExisting);
            }
        }
        /// <summary>
        /// Maps an eBay item ID to its listing's ProductID through a subquery and returns that
        /// product's AverageUnitCost as a decimal. Returns 0 when nothing is found or the cost is
        /// NULL.
        /// </summary>
        private decimal GetItemCostForItem(string eBayItemID)
        {
            string sql = "SELECT AverageUnitCost FROM " + TableNamesEnum.Products + " WHERE ProductID = (SELECT ProductID FROM " + TableNamesEnum.Listing + " WHERE eBayItemID = @p1)";
            DbParameter[] parameters = GetDbParameters(1);
            parameters[0].Value = eBayItemID;
            DataTable productsDt = ExecuteSelectSQL(sql, parameters);

            // Covers a failed query as well as an item with no matching listing or product.
            if (productsDt == null || productsDt.Rows.Count == 0)
            {
                return 0;
            }

            // A NULL AverageUnitCost is treated as 0.
            if (productsDt.Rows[0][0] == DBNull.Value)
            {
                return 0;
            }

            return Convert.ToDecimal(productsDt.Rows[0][0]);
        }
        /// <summary>
        /// Marks feedback as left, matching on ItemID plus TransactionID rather than
        /// OrderLineItemID. The comment type is stored as the enum name, which
        /// DetermineIfToLeaveAutomaticFeedback tests only for blankness.
        /// </summary>
        public void UpdateFeedbackLeftForTransaction(string itemID, string transactionID, string commentText, CommentTypeCodeType commentType, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            string sql = "UPDATE " + TableNamesEnum.Transactions + " SET FeedbackLeft = 'true', FeedbackLeft_CommentText = @p1, FeedbackLeft_CommentType = @p2 WHERE ItemID = @p3 AND TransactionID = @p4";

            DbParameter[] dbParameters = GetDbParameters(4);
            dbParameters[0].Value = commentText;
            dbParameters[1].Value = commentType.ToString();
            dbParameters[2].Value = itemID;
            dbParameters[3].Value = transactionID;

            ExecuteSQL(sql, dbParameters, dbConnection, dbTransaction, true, null, -1, null);
        }
        /// <summary>
        /// The TableName is set to the Transactions name so the returned table carries it, unlike
        /// GetAllTransactionsForItem.
        /// </summary>
        public DataTable GetTransactionByOrderLineItemID(string orderLineItemID, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            string sql = "SELECT * FROM " + TableNamesEnum.Transactions + " WHERE OrderLineItemID = @p1";

            DbParameter[] dbParameters = GetDbParameters(1);
            dbParameters[0].Value = orderLineItemID;

            DataTable dt = ExecuteSelectSQL(sql, dbParameters, dbConnection, dbTransaction, true, null);
            dt.TableName = TableNamesEnum.Transactions.ToString();

            return dt;
        }
        /// <summary>
        /// The IDs are written straight into the SQL text by CollectionToCSV instead of being
        /// passed as parameters, so no parameter array is built.
        /// </summary>
        public DataTable GetAllTransactionsByOrderLineItemIDs(List<string> orderLineItemIDs, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            string csv = Common.UtilsType.CollectionToCSV(orderLineItemIDs, true);
            string sql = "SELECT * FROM " + TableNamesEnum.Transactions + " WHERE OrderLineItemID IN (" + csv + ")";

            DataTable dt = ExecuteSelectSQL(sql, null, dbConnection, dbTransaction, true, null);
            dt.TableName = TableNamesEnum.Transactions.ToString();

            return dt;
        }
        /// <summary>
        /// Returns all transactions for one eBay item; the result's TableName is left as
        /// ExecuteSelectSQL set it.
        /// </summary>
        public DataTable GetAllTransactionsForItem(string itemID, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            string sql = "SELECT * FROM " + TableNamesEnum.Transactions + " WHERE ItemID = @p1";

            DbParameter[] dbParameters = GetDbParameters(1);
            dbParameters[0].Value = itemID;

            DataTable dt = ExecuteSelectSQL(sql, dbParameters, dbConnection, dbTransaction, true, null);

            return dt;
        }
        /// <summary>
        /// Both joins are LEFT JOINs, so a transaction with no listing or product is still
        /// returned, with Title and SKU null. Connection and transaction must be given here because
        /// they have no defaults.
        /// </summary>
        public DataTable GetAllTransactionsForOrder(string orderID, DbConnection dbConnection, DbTransaction dbTransaction)
        {
            var sql = "SELECT t.*, p.Title, p.SKU FROM " + TableNamesEnum.Transactions + " t LEFT JOIN " + TableNamesEnum.Listing + " l ON l.eBayItemID = t.ItemID LEFT JOIN Products p ON p.ProductID = l.ProductID WHERE t.OrderID = @p1";

            DbParameter[] dbParameters = GetDbParameters(1);
            dbParameters[0].Value = orderID;

            DataTable dt = ExecuteSelectSQL(sql, dbParameters, dbConnection, dbTransaction, true, null);

            return dt;
        }
        /// <summary>
        /// Builds a comma-separated list of quoted OrderLineItemIDs for an SQL IN clause. Quotes
        /// inside an ID are doubled and a null ID becomes an empty pair of quotes; for IDs A and
        /// B'C the result is 'A','B''C'. An empty list yields an empty string.
        /// </summary>
        private string GetCSVListOfOrderLineItemIDs(List<TransactionDOType> transactionDOs)
        {
            bool isFirst = true;

            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            foreach (TransactionDOType transactionDO in transactionDOs)
            {
                if (isFirst)
                {
                    isFirst = false;
                }
                else
                {
                    sb.Append(",");
                }

                sb.Append("'" + (transactionDO.OrderLineItemID ?? string.Empty).Replace("'", "''") + "'");
            }

            return sb.ToString();
        }
        /// <summary>
        /// Returns the number of rows ExecuteSQL reports as deleted.
        /// </summary>
        public int DeleteAllTransactionsForOrder(string orderID, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            string sql = "DELETE " + TableNamesEnum.Transactions + " WHERE OrderID = @p1";

            DbParameter[] dbParameters = GetDbParameters(1);
            dbParameters[0].Value = orderID;

            int numRowsDeleted = ExecuteSQL(sql, dbParameters, dbConnection, dbTransaction, true, null, -1, null);

            return numRowsDeleted;
        }
        /// <summary>
        /// Applies each feedback detail in turn on one connection. When no connection is given, one
        /// is opened here and closed in the finally block; a caller's connection is left open. An
        /// exception stops the loop, and updates already run persist unless the caller's
        /// transaction is rolled back.
        /// </summary>
        public void UpdateFeedbackForTransactions(eBayAPIManager.ebaySvc.FeedbackDetailType[] feedbackDetails, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            // Despite its name, the flag is true only when the connection was opened by this
            // method.
            bool isPassedInDbConnection = false;

            if (dbConnection == null)
            {
                dbConnection = GetConnection(true);
                isPassedInDbConnection = true;
            }

            try
            {
                foreach (eBayAPIManager.ebaySvc.FeedbackDetailType feedbackDetail in feedbackDetails)
                {
                    UpdateFeedbackForTransaction(feedbackDetail, dbConnection, dbTransaction);
                }
            }
            finally
            {
                if (isPassedInDbConnection)
                {
                    dbConnection.Close();
                }
            }
        }
        /// <summary>
        /// Only details whose Role is specified and equals Seller are written; all others are
        /// skipped without effect.
        /// </summary>
        private void UpdateFeedbackForTransaction(eBayAPIManager.ebaySvc.FeedbackDetailType feedbackDetail, DbConnection dbConnection, DbTransaction dbTransaction)
        {
            if (feedbackDetail.RoleSpecified && feedbackDetail.Role == TradingRoleCodeType.Seller)
            {
                string sql = "UPDATE " + TableNamesEnum.Transactions + " SET FeedbackReceived_CommentText = @p1, FeedbackReceived_CommentType = @p2, FeedbackReceived = @p3 WHERE OrderLineItemID = @p4";

                DbParameter[] dbParameters = GetDbParameters(4);
                dbParameters[0].Value = feedbackDetail.CommentText;
                // The text type is the enum name when CommentTypeSpecified is set, otherwise an
                // empty string.
                dbParameters[1].Value = (feedbackDetail.CommentTypeSpecified) ? feedbackDetail.CommentType.ToString() : string.Empty;

                // FeedbackReceived holds a numeric grade: Positive is 1, Neutral is 2, any other
                // type is 3. The test ignores CommentTypeSpecified, so an unspecified type is
                // graded by whatever value the field holds.
                if (feedbackDetail.CommentType == CommentTypeCodeType.Positive)
                {
                    dbParameters[2].Value = 1;
                }
                else if (feedbackDetail.CommentType == CommentTypeCodeType.Neutral)
                {
                    dbParameters[2].Value = 2;
                }
                else
                {
                    dbParameters[2].Value = 3;
                }

                dbParameters[3].Value = feedbackDetail.OrderLineItemID;

                int numRowsUpdated = ExecuteSQL(sql, dbParameters, dbConnection, dbTransaction, true, null, -1, null);
                // The automatic-feedback check runs only when a stored row matched the
                // OrderLineItemID.
                if (numRowsUpdated > 0)
                {
                    InsertAutomaticFeedbackQueueEntryIfNecessary(feedbackDetail.OrderLineItemID, dbConnection, dbTransaction);
                }
            }
        }

        /// <summary>
        /// Queues a one-time, low-priority LeaveAutomaticFeedback request for the line item when
        /// DetermineIfToLeaveAutomaticFeedback allows it. A blank ID returns at once without any
        /// query.
        /// </summary>
        internal void InsertAutomaticFeedbackQueueEntryIfNecessary(string orderLineItemID, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            if (string.IsNullOrWhiteSpace(orderLineItemID))
            {
                return;
            }

            if (DetermineIfToLeaveAutomaticFeedback(orderLineItemID, dbConnection, dbTransaction))
            {
                QueueEntryDOType queueEntryDO = new QueueEntryDOType();
                queueEntryDO.RequestCode = RequestCodeType.LeaveAutomaticFeedback;
                queueEntryDO.Priority = PriorityCodeType.Low;
                queueEntryDO.IsOneTimeOnly = true;
                queueEntryDO.OrderLineItemID = orderLineItemID;

                InsertQueueEntry(queueEntryDO, false, dbConnection, dbTransaction);
            }
        }

        /// <summary>
        /// Returns true only when the transaction row exists, no feedback has been left, the
        /// AutomaticFeedback setting is true, and, if the positive-feedback setting is true, the
        /// received comment type equals "Positive". bool.Parse throws a FormatException for a
        /// setting that is not blank and not true or false.
        /// </summary>
        private bool DetermineIfToLeaveAutomaticFeedback(string orderLineItemID, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            string sql = "SELECT * FROM " + TableNamesEnum.Transactions + " WHERE OrderLineItemID = @p1";

            DbParameter[] dbParameters = GetDbParameters(1);
            dbParameters[0].Value = orderLineItemID;

            DataTable dt = ExecuteSelectSQL(sql, dbParameters, dbConnection, dbTransaction, true, null);

            if (dt == null || dt.Rows.Count == 0)
            {
                return false;
            }

            DataRow dr = dt.Rows[0];

            // `as string` yields null for DBNull, so a NULL column counts as blank here.
            if (!string.IsNullOrWhiteSpace(dr["FeedbackLeft_CommentText"] as string))
            {
                return false;
            }

            if (!string.IsNullOrWhiteSpace(dr["FeedbackLeft_CommentType"] as string))
            {
                return false;
            }

            string autoFeedbackAfterReceivingFeedbackStr = GetSettingValue(SettingNameEnum.AutomaticFeedback, null, null, null);
            // A missing or blank AutomaticFeedback setting disables automatic feedback.
            if (string.IsNullOrWhiteSpace(autoFeedbackAfterReceivingFeedbackStr))
            {
                return false;
            }

            bool autoFeedbackAfterReceivingFeedback = bool.Parse(autoFeedbackAfterReceivingFeedbackStr);
            if (!autoFeedbackAfterReceivingFeedback)
            {
                return false;
            }

            string waitForFeedbackReceived_PositiveStr = GetSettingValue(SettingNameEnum.AutomaticFeedback_AfterReceivingPositiveFeedback, null, null, null);
            bool waitForFeedbackReceived_Positive = false;
            // A blank positive-feedback setting keeps the default false, so no received feedback
            // is required.
            if (!string.IsNullOrWhiteSpace(waitForFeedbackReceived_PositiveStr))
            {
                waitForFeedbackReceived_Positive = bool.Parse(waitForFeedbackReceived_PositiveStr);
            }

            bool feedbackReceived_PositiveExists = false;
            if (waitForFeedbackReceived_Positive)
            {
                if (dr["FeedbackReceived_CommentType"] != DBNull.Value)
                {
                    // Compares against the enum name, which is the form
                    // UpdateFeedbackForTransaction stores.
                    string feedbackReceived_CommentTypeStr = dr["FeedbackReceived_CommentType"] as string;
                    if (feedbackReceived_CommentTypeStr == CommentTypeCodeType.Positive.ToString())
                    {
                        feedbackReceived_PositiveExists = true;
                    }
                }
            }
            else
            {
                // Without the positive-feedback requirement, any row that passed the earlier
                // checks qualifies.
                feedbackReceived_PositiveExists = true;
            }

            return feedbackReceived_PositiveExists;
        }

        /// <summary>
        /// Returns transactions with their order's Currency, filtering CreatedDate with inclusive
        /// bounds; a null bound is left out. The LEFT JOIN keeps transactions with no order row,
        /// whose Currency is null.
        /// </summary>
        public DataTable GetAllTransactionsBetweenDates(DateTime? startDate, DateTime? endDate, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            string transactionPrefix = GetTablePrefix(TableNamesEnum.Transactions);
            string orderPrefix = GetTablePrefix(TableNamesEnum.Orders);

            // WHERE 1 = 1 lets each date condition below be appended with a leading AND.
            string sql = "SELECT " + transactionPrefix + ".*, " + orderPrefix + ".Currency FROM " + TableNamesEnum.Transactions + " " + transactionPrefix + " LEFT JOIN " + TableNamesEnum.Orders + " " + orderPrefix + " ON " + orderPrefix + ".OrderID = " + transactionPrefix + ".OrderID WHERE 1 = 1";

            int parameterCount = 0;
            if (startDate != null)
            {
                if (endDate != null)
                {
                    sql += " AND " + transactionPrefix + ".CreatedDate >= @p1 AND " + transactionPrefix + ".CreatedDate <= @p2";
                    parameterCount = 2;
                }
                else
                {
                    sql += " AND " + transactionPrefix + ".CreatedDate >= @p1";
                    parameterCount = 1;
                }
            }
            else
            {
                if (endDate != null)
                {
                    // With only an end date, that date takes @p1; for example, start null and end
                    // given produces CreatedDate <= @p1 with one parameter.
                    sql += " AND " + transactionPrefix + ".CreatedDate <= @p1";
                    parameterCount = 1;
                }
                else
                {
                    parameterCount = 0;
                }
            }

            sql += " ORDER BY CreatedDate";

            // The branches below mirror the ones above so each parameter slot matches its
            // placeholder, and changing one set of branches requires changing the other.
            DbParameter[] dbParameters = GetDbParameters(parameterCount);
            if (startDate != null)
            {
                if (endDate != null)
                {
                    dbParameters[0].Value = startDate.Value;
                    dbParameters[1].Value = endDate.Value;
                }
                else
                {
                    dbParameters[0].Value = startDate.Value;
                }
            }
            else
            {
                if (endDate != null)
                {
                    dbParameters[0].Value = endDate.Value;
                }
            }

            DataTable dt = ExecuteSelectSQL(sql, dbParameters, dbConnection, dbTransaction, true, null);

            return dt;
        }
        /// <summary>
        /// Loads every user row and sets the result's TableName to the Users name.
        /// </summary>
        public DataTable GetAllUsers(DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            string sql = "SELECT * FROM " + TableNamesEnum.Users;
            DataTable dt = ExecuteSelectSQL(sql, null, dbConnection, dbTransaction, true, null);
            dt.TableName = TableNamesEnum.Users.ToString();

            return dt;
        }
        /// <summary>
        /// Loads the users whose UserName equals the given name, with TableName set to the Users
        /// name.
        /// </summary>
        public DataTable GetUserByUserName(string userName, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            string sql = "SELECT * FROM " + TableNamesEnum.Users + " WHERE UserName = @p1";

            DbParameter[] dbParameters = GetDbParameters(1);
            dbParameters[0].Value = userName;

            DataTable dt = ExecuteSelectSQL(sql, dbParameters, dbConnection, dbTransaction, true, null);
            dt.TableName = TableNamesEnum.Users.ToString();

            return dt;
        }

        /// <summary>
        /// Saves a view in two steps: first its ViewColumns rows, then its Views row, both on the
        /// same connection and transaction if given. Stored columns are loaded, a marker column is
        /// added, and each incoming column is matched by TableName and ColumnName and updated or
        /// inserted. Stored columns absent from viewDO never have their marker set to false before
        /// RemoveDeletedColumnFromTable runs.
        /// </summary>
        public void SaveView(ViewDO viewDO, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            string sqlViewColumns = "SELECT * FROM " + TableNamesEnum.ViewColumns + " WHERE ViewType = @p1 AND ViewName = @p2 ORDER BY DisplayIndex";

            DbParameter[] viewColumnsDbParams = GetDbParameters(2);
            viewColumnsDbParams[0].Value = viewDO.ViewType.ToString();
            viewColumnsDbParams[1].Value = viewDO.ViewName;

            DataTable dtViewColumns = ExecuteSelectSQL(sqlViewColumns, viewColumnsDbParams, dbConnection, dbTransaction, true, null);

            var markedForDeletionColumn = AddDeletedColumnToTable(dtViewColumns);

            // Display indexes are renumbered from 0 in viewDO.ViewColumns order, so three columns
            // get 0, 1 and 2 whatever indexes they had before.
            int displayIndex = 0;
            foreach (ViewColumnDO viewColumnDO in viewDO.ViewColumns)
            {
                DataRow[] drsExisting = dtViewColumns.Select(string.Format("TableName = '{0}' AND ColumnName = '{1}'", viewColumnDO.TableName.ToString(), viewColumnDO.ColumnName));

                DataRow drExisting = null;
                bool isInsert = false;

                if (drsExisting != null && drsExisting.Length > 0)
                {
                    drExisting = drsExisting[0];
                }
                else
                {
                    drExisting = dtViewColumns.NewRow();
                    isInsert = true;
                }

                // The marker write is committed at once on an existing row, so it alone does not
                // leave the row Modified; only the field writes below can.
                drExisting[markedForDeletionColumn] = false;
                if (isInsert == false)
                {
                    drExisting.AcceptChanges();
                }

                SetFieldValue(drExisting, "ViewType", viewDO.ViewType.ToString());
                SetFieldValue(drExisting, "ViewName", viewDO.ViewName);
                SetFieldValue(drExisting, "TableName", viewColumnDO.TableName.ToString());
                SetFieldValue(drExisting, "ColumnName", viewColumnDO.ColumnName);
                SetFieldValue(drExisting, "DisplayIndex", displayIndex++);
                SetFieldValue(drExisting, "ExportAsColumnName", viewColumnDO.ExportAsColumnName);
                SetFieldValue(drExisting, "IsCustomField", viewColumnDO.IsCustomField);
                SetFieldValue(drExisting, "IsHidden", viewColumnDO.IsHidden);
                SetFieldValue(drExisting, "IsEditableInGrid", viewColumnDO.IsEditableInGrid);

                if (isInsert)
                {
                    dtViewColumns.Rows.Add(drExisting);
                }
            }

            // The marker column is handed back before SaveChanges so the save works on the table's
            // own columns.
            RemoveDeletedColumnFromTable(dtViewColumns, markedForDeletionColumn);

            SaveChanges(dtViewColumns, TableNamesEnum.ViewColumns.ToString(), dbConnection, dbTransaction, "");

            string sqlViews = "SELECT * FROM " + TableNamesEnum.Views + " WHERE ViewType = @p1 AND ViewName = @p2";

            DbParameter[] viewsDbParams = GetDbParameters(2);
            viewsDbParams[0].Value = viewDO.ViewType.ToString();
            viewsDbParams[1].Value = viewDO.ViewName;

            DataTable dtView = ExecuteSelectSQL(sqlViews, viewsDbParams, dbConnection, dbTransaction, true, null);

            DataRow drView = null;
            if ((dtView != null) && (dtView.Rows.Count > 0))
            {
                drView = dtView.Rows[0];
            }
            else
            {
                // With no stored row, a new one is added first and then filled by the same field
                // writes as an existing row.
                drView = dtView.NewRow();
                dtView.Rows.Add(drView);
            }

            SetFieldValue(drView, "ViewType", viewDO.ViewType.ToString());
            SetFieldValue(drView, "ViewName", viewDO.ViewName);
            SetFieldValue(drView, "IsSystem", viewDO.IsSystem);
            SetFieldValue(drView, "IsPublic", viewDO.IsPublic);
            SetFieldValue(drView, "CreatedBy", viewDO.CreatedBy);
            SetFieldValue(drView, "NumOfFrozenColumns", viewDO.NumOfFrozenColumns);

            SaveChanges(dtView, TableNamesEnum.Views.ToString(), dbConnection, dbTransaction, "");
        }
        /// <summary>
        /// Adds hidden, non-editable, non-custom rows for each mandatory column a view type needs
        /// that is not already in dtViewColumns. Existing entries are keyed as lowercase
        /// "table.column", so matching ignores case; a view type with no list below gets nothing
        /// added.
        /// </summary>
        private void AddMandatoryColumnsToView(ViewTypeEnum viewType, string viewName, DataTable dtViewColumns)
        {
            HashSet<string> existingColums = new HashSet<string>();

            foreach (DataRow dr in dtViewColumns.Rows)
            {
                string colName = dr["TableName"].ToString().ToLower() + "." + dr["ColumnName"].ToString().ToLower();
                existingColums.Add(colName);
            }

            HashSet<string> mandatoryColumnsForView = new HashSet<string>();
            string tableName;

            if (viewType == ViewTypeEnum.ListingTemplateView)
            {
                tableName = TableNamesEnum.ListingTemplates.ToString();

                mandatoryColumnsForView.Add(tableName + ".ListingTemplateID");
                mandatoryColumnsForView.Add(tableName + ".ProductID");
                mandatoryColumnsForView.Add(tableName + ".ListingType");
                mandatoryColumnsForView.Add(tableName + ".eBayUserID");
                mandatoryColumnsForView.Add(tableName + ".ListingDuration");
                mandatoryColumnsForView.Add(tableName + ".Quantity");
                mandatoryColumnsForView.Add(tableName + ".PrimaryCategoryID");
                mandatoryColumnsForView.Add(tableName + ".Site");
                mandatoryColumnsForView.Add(tableName + ".WLPaymentProfileID");
                mandatoryColumnsForView.Add(tableName + ".WLShippingProfileID");
                mandatoryColumnsForView.Add(tableName + ".WLReturnProfileID");
                mandatoryColumnsForView.Add(tableName + ".IsArchived");
                mandatoryColumnsForView.Add(tableName + ".SubmissionError");
            }
            else if (viewType == ViewTypeEnum.ListingView)
            {
                tableName = TableNamesEnum.Listing.ToString();

                mandatoryColumnsForView.Add(tableName + ".ListingID");
                mandatoryColumnsForView.Add(tableName + ".eBayItemID");
                mandatoryColumnsForView.Add(tableName + ".ProductID");
                mandatoryColumnsForView.Add(tableName + ".ListingType");
                mandatoryColumnsForView.Add(tableName + ".ListingStatus");
                mandatoryColumnsForView.Add(tableName + ".eBayUserID");
                mandatoryColumnsForView.Add(tableName + ".StartPrice");
                mandatoryColumnsForView.Add(tableName + ".BuyItNowPrice");
                mandatoryColumnsForView.Add(tableName + ".ReservePrice");
                mandatoryColumnsForView.Add(tableName + ".ListingDuration");
                mandatoryColumnsForView.Add(tableName + ".Quantity");
                mandatoryColumnsForView.Add(tableName + ".PrimaryCategoryID");
                mandatoryColumnsForView.Add(tableName + ".Site");
                mandatoryColumnsForView.Add(tableName + ".WLPaymentProfileID");
                mandatoryColumnsForView.Add(tableName + ".WLShippingProfileID");
                mandatoryColumnsForView.Add(tableName + ".WLReturnProfileID");
                mandatoryColumnsForView.Add(tableName + ".IsArchived");
                mandatoryColumnsForView.Add(tableName + ".HitCount");
                mandatoryColumnsForView.Add(tableName + ".WatchCount");
                mandatoryColumnsForView.Add(tableName + ".QuantitySold");
            }
            else if (viewType == ViewTypeEnum.TransactionView)
            {
                tableName = TableNamesEnum.Transactions.ToString();

                mandatoryColumnsForView.Add(tableName + ".ItemID");
                mandatoryColumnsForView.Add(tableName + ".OrderLineItemID");
                mandatoryColumnsForView.Add(tableName + ".OrderID");
            }
            else if (viewType == ViewTypeEnum.AmznTransactionView)
            {
                // This view type draws mandatory columns from two tables, so tableName is
                // reassigned before the second group.
                tableName = TableNamesEnum.AmznOrderItem.ToString();

                mandatoryColumnsForView.Add(tableName + ".AmznOrderItemId");

                tableName = TableNamesEnum.AmznOrder.ToString();

                mandatoryColumnsForView.Add(tableName + ".SellerId");
                mandatoryColumnsForView.Add(tableName + ".MarketplaceId");
                mandatoryColumnsForView.Add(tableName + ".AmazonOrderId");
            }

            foreach (string mandatoryColumn in mandatoryColumnsForView)
            {
                if (!existingColums.Contains(mandatoryColumn.ToLower()))
                {
                    // Splitting on the dot gives the table name and the column name, which relies
                    // on neither name containing a dot.
                    string[] values = mandatoryColumn.Split(".".ToCharArray());

                    DataRow newColumnDataRow = dtViewColumns.NewRow();
                    newColumnDataRow["ViewType"] = viewType.ToString();
                    newColumnDataRow["ViewName"] = viewName;
                    newColumnDataRow["TableName"] = values[0];
                    newColumnDataRow["ColumnName"] = values[1];
                    // With 5 rows already present, the first added column gets index 5 and the
                    // next gets 6.
                    newColumnDataRow["DisplayIndex"] = dtViewColumns.Rows.Count; // Show it at the end of the list
                    newColumnDataRow["IsCustomField"] = false;
                    newColumnDataRow["IsHidden"] = true;
                    newColumnDataRow["IsEditableInGrid"] = false;

                    dtViewColumns.Rows.Add(newColumnDataRow);
                }
            }

            // Accepting changes marks the added rows Unchanged, so nothing here writes them to the
            // database; they exist only in the returned table.
            dtViewColumns.AcceptChanges();
        }
        /// <summary>
        /// Reads a view's columns ordered by DisplayIndex and, unless told not to, appends any
        /// missing mandatory columns in memory before setting the table name.
        /// </summary>
        public DataTable GetViewColumns(ViewTypeEnum viewType, string viewName, bool addMandatoryColumns = true, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            string sql = "SELECT * FROM " + TableNamesEnum.ViewColumns + " WHERE ViewType = @p1 AND ViewName = @p2 ORDER BY DisplayIndex";

            DbParameter[] dbParameters = GetDbParameters(2);
            dbParameters[0].Value = viewType.ToString();
            dbParameters[1].Value = viewName;

            DataTable dt = ExecuteSelectSQL(sql, dbParameters, dbConnection, dbTransaction, true, null);

            if (addMandatoryColumns)
            {
                this.AddMandatoryColumnsToView(viewType, viewName, dt);
            }

            dt.TableName = TableNamesEnum.ViewColumns.ToString();

            return dt;
        }
    }
}
