/*
 * Persists eBay orders into the Orders table, records timing rows in PerformanceData, and stores
 * and queries picture records. SaveOrder finds the order's row by OrderID or creates a new one. It
 * copies the mapped fields of the API OrderType onto that row and hands the table to SaveChanges.
 * Its response object carries any exception and the elapsed time. InsertPicture first looks for a
 * stored picture with the same uploaded path and reuses it; otherwise it saves a new one. The
 * remaining methods run SELECTs through ExecuteSelectSQL, passing the optional connection and
 * transaction straight through.
 */
using Common;
using Common.DataObject;
using eBayAPIManager.ebaySvc;
using Main.ViewModel;
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Smo;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Concurrent;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Timers;
using System.Windows.Forms;
using System.Xml.XPath;
using Main.DataObject;
using Newtonsoft.Json;
using System.Security.Cryptography;
using System.Data.OleDb;
using Main;

namespace Main.DatabaseManager
{
    public abstract partial class BaseSQLServerDatabaseManagerType
    {
        /// <summary>
        /// Upserts one order row. The caller reads errors and timing from mySqlResponse rather than
        /// from a return value, because exceptions are caught inside. shippingAddressID and
        /// mlShippingAddressID are address row IDs; a value of zero or less means there is no
        /// address to link.
        /// </summary>
        private void SaveOrder(out MySqlResponseType mySqlResponse, OrderType order, DateTime dateLastRefreshed,
            SiteCodeType siteCode, long shippingAddressID, long mlShippingAddressID,
            DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            // A fresh response is built on every call, so the out parameter is assigned before
            // anything can throw.
            mySqlResponse = new MySqlResponseType();
            mySqlResponse.PerformanceDataObject.EntityName = EntityNameEnum.Orders;
            mySqlResponse.PerformanceDataObject.AddInput("OrderID", order.OrderID);
            DateTime startTime = DateTime.UtcNow;
            try
            {
                string strSQL = "SELECT * FROM " + TableNamesEnum.Orders + " WHERE OrderID = @p1";
                DbParameter[] parameters = GetDbParameters(1);
                parameters[0].Value = order.OrderID;

                // Loading the existing row decides between update and insert. OrderID is expected
                // to match at most one row, and only the first row is used.
                DataTable dt = this.ExecuteSelectSQL(strSQL, parameters, dbConnection, dbTransaction);
                DataRow dr;
                bool isNewRow = false;
                if (dt.Rows.Count > 0)
                {
                    dr = dt.Rows[0];
                }
                else
                {
                    dr = dt.NewRow();
                    isNewRow = true;
                }
                if (!isNewRow)
                {
                    // Puts an existing row into the Unchanged state before any field is written.
                    // After the writes, RowState then reflects only this call's edits, and that
                    // state decides whether DateLastRefreshed is stamped below.
                    dr.AcceptChanges();
                }

                // The SiteID column comes from the first transaction's TransactionSiteID. An order
                // with an empty TransactionArray throws here, and the catch records the exception.
                SiteCodeType siteCodeType = order.TransactionArray[0].TransactionSiteID;

                // now the regular order save

                SetFieldValue(dr, "OrderID", order.OrderID);
                SetFieldValue(dr, "SellerUserID", order.SellerUserID);
                SetFieldValue(dr, "SiteID", siteCodeType.ToString());
                // The API's amount objects may be null; a null amount is stored as 0 rather than
                // NULL.
                SetFieldValue(dr, "AdjustmentAmount", (order.AdjustmentAmount != null ? order.AdjustmentAmount.Value : 0));
                SetFieldValue(dr, "AmountPaid", (order.AmountPaid != null ? order.AmountPaid.Value : 0));
                SetFieldValue(dr, "AmountSaved", (order.AmountSaved != null ? order.AmountSaved.Value : 0));
                SetFieldValue(dr, "BuyerCheckoutMessage", order.BuyerCheckoutMessage);
                SetFieldValue(dr, "BuyerUserID", order.BuyerUserID);

                if (order.CheckoutStatus != null)
                {
                    // Each *Specified flag is the XmlSerializer companion of a value-type field.
                    // When it is false the value is unset, so it becomes an empty string or a NULL
                    // instead of the type's default.
                    SetFieldValue(dr, "CheckoutStatus_eBayPaymentStatus", (order.CheckoutStatus.eBayPaymentStatusSpecified ? order.CheckoutStatus.eBayPaymentStatus.ToString() : string.Empty));
                    SetFieldValue(dr, "CheckoutStatus_IntegratedMerchantCreditCardEnabled",
                                  (order.CheckoutStatus.IntegratedMerchantCreditCardEnabledSpecified ? order.CheckoutStatus.IntegratedMerchantCreditCardEnabled : (bool?)null));
                    SetFieldValue(dr, "CheckoutStatus_LastModifiedTime",
                        (order.CheckoutStatus.LastModifiedTimeSpecified ? order.CheckoutStatus.LastModifiedTime : (DateTime?)null));
                    SetFieldValue(dr, "CheckoutStatus_PaymentMethod", order.CheckoutStatus.PaymentMethodSpecified ? order.CheckoutStatus.PaymentMethod.ToString() : string.Empty);
                    SetFieldValue(dr, "CheckoutStatus_Status", order.CheckoutStatus.StatusSpecified ? order.CheckoutStatus.Status.ToString() : string.Empty);
                }
                else
                {
                    // Without a CheckoutStatus, all five columns are cleared explicitly, so an
                    // update cannot leave values from an earlier save behind.
                    SetFieldValue(dr, "CheckoutStatus_eBayPaymentStatus", string.Empty);
                    SetFieldValue(dr, "CheckoutStatus_IntegratedMerchantCreditCardEnabled", (bool?)null);
                    SetFieldValue(dr, "CheckoutStatus_LastModifiedTime", (DateTime?)null);
                    SetFieldValue(dr, "CheckoutStatus_PaymentMethod", string.Empty);
                    SetFieldValue(dr, "CheckoutStatus_Status", string.Empty);
                }

                SetFieldValue(dr, "CreatedTime", order.CreatedTimeSpecified ? order.CreatedTime : (DateTime?)null);
                SetFieldValue(dr, "CreatingUserRole", order.CreatingUserRoleSpecified ? order.CreatingUserRole.ToString() : string.Empty);
                SetFieldValue(dr, "IntegratedMerchantCreditCardEnabled", order.IntegratedMerchantCreditCardEnabledSpecified ? order.IntegratedMerchantCreditCardEnabled : (bool?)null);
                SetFieldValue(dr, "IsMultiLegShipping", order.IsMultiLegShippingSpecified ? order.IsMultiLegShipping : (bool?)null);

                if (order.MultiLegShippingDetails != null)
                {
                    if (order.MultiLegShippingDetails.SellerShipmentToLogisticsProvider != null)
                    {
                        if (order.MultiLegShippingDetails.SellerShipmentToLogisticsProvider.ShippingServiceDetails != null)
                        {
                            // TotalShippingCost is read without a null check once
                            // ShippingServiceDetails exists, so that amount must be present in
                            // this branch.
                            SetFieldValue(dr, "ML_ShippingService", order.MultiLegShippingDetails.SellerShipmentToLogisticsProvider.ShippingServiceDetails.ShippingService);
                            SetFieldValue(dr, "ML_TotalShippingCost", order.MultiLegShippingDetails.SellerShipmentToLogisticsProvider.ShippingServiceDetails.TotalShippingCost.Value);
                        }
                        else
                        {
                            SetFieldValue(dr, "ML_ShippingService", string.Empty);
                            SetFieldValue(dr, "ML_TotalShippingCost", 0);
                        }
                        SetFieldValue(dr, "ML_ShippingTimeMax", order.MultiLegShippingDetails.SellerShipmentToLogisticsProvider.ShippingTimeMaxSpecified ? order.MultiLegShippingDetails.SellerShipmentToLogisticsProvider.ShippingTimeMax : (int?)null);
                        SetFieldValue(dr, "ML_ShippingTimeMin", order.MultiLegShippingDetails.SellerShipmentToLogisticsProvider.ShippingTimeMinSpecified ? order.MultiLegShippingDetails.SellerShipmentToLogisticsProvider.ShippingTimeMin : (int?)null);
                        // A non-positive mlShippingAddressID stores NULL rather than linking to a
                        // missing address row.
                        SetFieldValue(dr, "ML_ShipToAddressID", mlShippingAddressID > 0 ? mlShippingAddressID : (long?)null);
                    }
                }
                else
                {
                    // This reset runs only when MultiLegShippingDetails itself is null. When it
                    // exists but has no SellerShipmentToLogisticsProvider, the ML_ columns keep
                    // whatever the row already had.
                    SetFieldValue(dr, "ML_ShippingService", string.Empty);
                    SetFieldValue(dr, "ML_TotalShippingCost", 0);
                    SetFieldValue(dr, "ML_ShippingTimeMax", (int?)null);
                    SetFieldValue(dr, "ML_ShippingTimeMin", (int?)null);
                    SetFieldValue(dr, "ML_ShipToAddressID", (long?)null);
                }

                SetFieldValue(dr, "OrderStatus", (order.OrderStatusSpecified ? order.OrderStatus.ToString() : string.Empty));
                SetFieldValue(dr, "PaidTime", (order.PaidTimeSpecified ? order.PaidTime : (DateTime?)null));

                if (order.PaymentHoldDetails != null)
                {
                    SetFieldValue(dr, "PaymentHoldDetails_ExpectedReleaseDate", (order.PaymentHoldDetails.ExpectedReleaseDateSpecified ? order.PaymentHoldDetails.ExpectedReleaseDate : (DateTime?)null));
                    SetFieldValue(dr, "PaymentHoldDetails_NumOfReqSellerActions",
                        (order.PaymentHoldDetails.NumOfReqSellerActionsSpecified
                             ? order.PaymentHoldDetails.NumOfReqSellerActions
                             : (int?)null));
                    if (order.PaymentHoldDetails.RequiredSellerActionArray != null)
                    {
                        // Joins the required seller actions with commas and no trailing separator.
                        // For example, two actions give their two names as "X,Y", and an empty
                        // array gives an empty string.
                        StringBuilder sb = new StringBuilder();
                        foreach (var reqSellerAction in order.PaymentHoldDetails.RequiredSellerActionArray)
                        {
                            if (sb.Length > 0)
                            {
                                sb.Append(",");
                            }
                            sb.Append(reqSellerAction.ToString());
                        }
                        SetFieldValue(dr, "PaymentHoldDetails_RequiredSellerActions", sb.ToString());
                    }
                    else
                    {
                        SetFieldValue(dr, "PaymentHoldDetails_RequiredSellerActions", string.Empty);
                    }
                }
                else
                {
                    SetFieldValue(dr, "PaymentHoldDetails_ExpectedReleaseDate", (DateTime?)null);
                    SetFieldValue(dr, "PaymentHoldDetails_NumOfReqSellerActions", (int?)null);
                    SetFieldValue(dr, "PaymentHoldDetails_RequiredSellerActions", string.Empty);
                }

                SetFieldValue(dr, "PaymentHoldStatus", order.PaymentHoldStatusSpecified ? order.PaymentHoldStatus.ToString() : string.Empty);
                if (order.PaymentMethods != null)
                {
                    // Same comma join as above, applied to the order's payment methods.
                    StringBuilder sb = new StringBuilder();
                    foreach (var paymentMethod in order.PaymentMethods)
                    {
                        if (sb.Length > 0)
                        {
                            sb.Append(",");
                        }
                        sb.Append(paymentMethod.ToString());
                    }
                    SetFieldValue(dr, "PaymentMethods", sb.ToString());
                }
                else
                {
                    SetFieldValue(dr, "PaymentMethods", string.Empty);
                }

                SetFieldValue(dr, "RefundAmount", (order.RefundAmount != null ? order.RefundAmount.Value : 0));
                SetFieldValue(dr, "RefundStatus", order.RefundStatus);
                SetFieldValue(dr, "ShippedTime", order.ShippedTimeSpecified ? order.ShippedTime : (DateTime?)null);

                // The address link is written only for a positive ID. Otherwise an existing row
                // keeps its previous ShippingAddressID, and a new row leaves the column unset.
                if (shippingAddressID > 0)
                {
                    SetFieldValue(dr, "ShippingAddressID", shippingAddressID);
                }

                // With no ShippingServiceSelected, both shipping columns are left as they were
                // rather than cleared.
                if (order.ShippingServiceSelected != null)
                {
                    SetFieldValue(dr, "ShippingServiceSelected",
                                  (order.ShippingServiceSelected.ShippingService != null ? order.ShippingServiceSelected.ShippingService : string.Empty));
                    SetFieldValue(dr, "ShippingServiceCost",
                                  (order.ShippingServiceSelected.ShippingServiceCost != null ? order.ShippingServiceSelected.ShippingServiceCost.Value : 0));
                }
                SetFieldValue(dr, "Subtotal", (order.Subtotal != null ? order.Subtotal.Value : 0));
                // Total is dereferenced directly, both here and for Currency further down. An
                // order without a Total throws and ends in the catch block.
                SetFieldValue(dr, "Total", order.Total.Value);

                // Sales tax columns are written only for the parts that are present. Missing parts
                // keep the row's existing values and are not cleared.
                if (order.ShippingDetails != null && order.ShippingDetails.SalesTax != null)
                {
                    if (order.ShippingDetails.SalesTax.SalesTaxPercentSpecified)
                    {
                        SetFieldValue(dr, "SalesTaxPercent", (double)order.ShippingDetails.SalesTax.SalesTaxPercent);
                    }
                    SetFieldValue(dr, "SalesTaxState", order.ShippingDetails.SalesTax.SalesTaxState);
                    if (order.ShippingDetails.SalesTax.ShippingIncludedInTaxSpecified)
                    {
                        SetFieldValue(dr, "ShippingIncludedInTax", order.ShippingDetails.SalesTax.ShippingIncludedInTax);
                    }
                    if (order.ShippingDetails.SalesTax.SalesTaxAmount != null)
                    {
                        SetFieldValue(dr, "SalesTaxAmount", order.ShippingDetails.SalesTax.SalesTaxAmount.Value);
                    }
                }

                // The four totals start at 0, so all four columns are written even when
                // MonetaryDetails is absent.
                double paymentTotals_Amount = 0;
                double paymentTotals_FeeOrCreditAmount = 0;
                double refundTotals_Amount = 0;
                double refundTotals_FeeOrCreditAmount = 0;

                if (order.MonetaryDetails != null)
                {
                    if (order.MonetaryDetails.Payments != null)
                    {
                        // Sums every payment whose amounts are present. For example, payments of
                        // 10.00 and 5.50 with fees of 0.30 and 0.20 give PaymentTotals_Amount
                        // 15.50 and PaymentTotals_FeeOrCreditAmount 0.50.
                        foreach (var payment in order.MonetaryDetails.Payments.Payment)
                        {
                            if (payment.PaymentAmount != null)
                            {
                                paymentTotals_Amount += payment.PaymentAmount.Value;
                            }
                            if (payment.FeeOrCreditAmount != null)
                            {
                                paymentTotals_FeeOrCreditAmount += payment.FeeOrCreditAmount.Value;
                            }
                        }
                    }

                    if (order.MonetaryDetails.Refunds != null)
                    {
                        // Refunds are summed the same way into their own two totals. A refund
                        // entry with a null amount adds nothing.
                        foreach (var refund in order.MonetaryDetails.Refunds.Refund)
                        {
                            if (refund.RefundAmount != null)
                            {
                                refundTotals_Amount += refund.RefundAmount.Value;
                            }
                            if (refund.FeeOrCreditAmount != null)
                            {
                                refundTotals_FeeOrCreditAmount += refund.FeeOrCreditAmount.Value;
                            }
                        }
                    }
                }
                SetFieldValue(dr, "PaymentTotals_Amount", paymentTotals_Amount);
                SetFieldValue(dr, "PaymentTotals_FeeOrCreditAmount", paymentTotals_FeeOrCreditAmount);
                SetFieldValue(dr, "RefundTotals_Amount", refundTotals_Amount);
                SetFieldValue(dr, "RefundTotals_FeeOrCreditAmount", refundTotals_FeeOrCreditAmount);

                SetFieldValue(dr, "Currency", order.Total.currencyID.ToString());


                // Rows saved through this path are always flagged as not imported. IsPaid and
                // IsShipped are derived from whether the paid and shipped times were supplied.
                SetFieldValue(dr, "IsPureBTImported", false);
                SetFieldValue(dr, "IsPaid", order.PaidTimeSpecified);
                SetFieldValue(dr, "IsShipped", order.ShippedTimeSpecified);
                // IsReimbursed is only ever set to true here, never back to false. A row already
                // marked reimbursed stays so even if a later refresh reports no refund.
                if ((order.RefundAmount != null) && (order.RefundAmount.Value > 0))
                {
                    SetFieldValue(dr, "IsReimbursed", true);
                }

                // transaction details
                var transaction = order.TransactionArray[0];
                if (transaction.Item != null)
                {
                    if (transaction.Item.SiteSpecified)
                    {
                        SetFieldValue(dr, "ListingSiteID", transaction.Item.Site.ToString());
                    }
                    else
                    {
                        // When the item carries no Site, the listing stored locally under the same
                        // eBay item ID supplies it instead. If no listing row is found,
                        // ListingSiteID is left untouched.
                        DataTable dtListing = GetListingByeBayItemID(transaction.Item.ItemID);
                        if (dtListing != null && dtListing.Rows.Count > 0)
                        {
                            string listingSiteID = dtListing.Rows[0]["Site"] as string;
                            // The stored Site text is parsed back into SiteCodeType and then
                            // written as its name. Text that does not parse, or a null Site,
                            // throws and is caught below.
                            SetFieldValue(dr, "ListingSiteID", ((SiteCodeType)Enum.Parse(typeof(SiteCodeType), listingSiteID)).ToString());
                        }
                    }
                }

                // external transaction ids
                if (order.ExternalTransaction != null && order.ExternalTransaction.Length > 0)
                {
                    string transactionIDs = string.Empty;
                    foreach (var transId in order.ExternalTransaction)
                    {
                        if (transId.ExternalTransactionStatusSpecified)
                        {
                            // Each ID is followed by its status in parentheses when one is
                            // specified. For example, two IDs where only the first has a status
                            // build "A (S),B," before trimming.
                            transactionIDs += transId.ExternalTransactionID + " (" + transId.ExternalTransactionStatus.ToString() + "),";
                        }
                        else
                        {
                            transactionIDs += transId.ExternalTransactionID + ",";
                        }
                    }
                    // Removes the trailing separator left by the loop, so the example above is
                    // stored as "A (S),B".
                    transactionIDs = transactionIDs.TrimEnd(",".ToCharArray());

                    SetFieldValue(dr, "ExternalTransactionIDs", transactionIDs);
                }

                // CancelStatus is written only when specified, so an existing value survives a
                // refresh that omits it.
                if (order.CancelStatusSpecified)
                {
                    SetFieldValue(dr, "CancelStatus", order.CancelStatus.ToString());
                }

                // A new row is still Detached here because it is only added to dt further down, so
                // DateLastRefreshed is written on the first insert and for an existing order that
                // one of the calls above actually changed.
                if (isNewRow || dr.RowState == DataRowState.Modified)
                {
                    SetFieldValue(dr, "DateLastRefreshed", dateLastRefreshed);
                }

                if (isNewRow)
                {
                    // The new row joins the table only after all fields are set. Adding it earlier
                    // would make its state Added, and the DateLastRefreshed check above relies on
                    // it still being detached.
                    dt.Rows.Add(dr);
                }

                // A single SaveChanges call writes either the insert or the update, using the
                // caller's connection and transaction when they are given.
                this.SaveChanges(dt, TableNamesEnum.Orders.ToString(), dbConnection, dbTransaction);
            }
            catch (Exception ex)
            {
                // Tags the exception as a database error before it is recorded in the response and
                // passed to HandleException.
                ex.Source = MessageSource.DB.ToString();
                mySqlResponse.AddExceptionMessage(ex);
                HandleException(ex);
            }
            finally
            {
                // Runs on success and failure alike, so the response always carries the elapsed
                // milliseconds since startTime.
                mySqlResponse.PerformanceDataObject.TotalExecutionTimeInMS = (DateTime.UtcNow - startTime).TotalMilliseconds;
            }
        }

        public DataTable GetOrdersForBuyer(string buyerUserID,
                                          DbConnection dbConnection = null,
                                          DbTransaction dbTransaction = null)
        {
            string strSQL = "SELECT * FROM " + TableNamesEnum.Orders + " WHERE BuyerUserID = @p1";

            DbParameter[] parameters = GetDbParameters(1);
            parameters[0].Value = buyerUserID;

            var dt = this.ExecuteSelectSQL(strSQL, parameters, dbConnection, dbTransaction);
            return dt;
        }

        /// <summary>
        /// Returns the Orders row for one OrderID as a table, which is empty when the order has not
        /// been saved. This is the same query SaveOrder uses to choose between update and insert.
        /// </summary>
        public DataTable GetOrderByID(string orderID,
                                          DbConnection dbConnection = null,
                                          DbTransaction dbTransaction = null)
        {
            string strSQL = "SELECT * FROM " + TableNamesEnum.Orders + " WHERE OrderID = @p1";

            DbParameter[] parameters = GetDbParameters(1);
            parameters[0].Value = orderID;

            var dt = this.ExecuteSelectSQL(strSQL, parameters, dbConnection, dbTransaction);
            return dt;
        }

        /// <summary>
        /// Returns true without writing anything when debug mode is off. Otherwise it writes one
        /// row for the object and one for each descendant. Any exception is ignored and reported as
        /// false.
        /// </summary>
        public bool SavePerformanceData(PerformanceDataDOType performanceDataDO, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            try
            {
                if (!MainWindowViewModel.IsDebugModeEnabled)
                {
                    return true;
                }
                // The duration is measured up to this call, so it includes everything since
                // StartTime up to the save.
                performanceDataDO.TotalExecutionTimeInMS = (DateTime.UtcNow - performanceDataDO.StartTime).TotalMilliseconds;
                // The condition 1 = 2 matches no rows. It returns an empty table that carries the
                // PerformanceData schema, ready for new rows.
                string strSQL = "SELECT * FROM " + TableNamesEnum.PerformanceData + " WHERE 1 = 2";

                DataTable dtPerformanceData = ExecuteSelectSQL(strSQL, null, dbConnection, dbTransaction);
                SetPerformanceData(dtPerformanceData, performanceDataDO);
                return SaveChanges(dtPerformanceData, TableNamesEnum.PerformanceData.ToString(), dbConnection, dbTransaction);

            }
            catch (Exception)
            {

            }
            return false;
        }

        /// <summary>
        /// Adds the object as a row and then recurses into its children depth-first. Each child
        /// takes its parent's ReferenceID, so a whole tree shares one ID. For example, a parent
        /// with two children, one of which has a child, yields four rows in the order parent,
        /// child, grandchild, child.
        /// </summary>
        private void SetPerformanceData(DataTable dtPerformanceData, PerformanceDataDOType performanceDataDO)
        {
            var dr = dtPerformanceData.NewRow();
            dr["ReferenceID"] = performanceDataDO.ReferenceID;
            dr["EntityType"] = performanceDataDO.EntityType;
            dr["EntityName"] = performanceDataDO.EntityName;
            dr["TotalNumInvocations"] = performanceDataDO.TotalNumInvocations;
            dr["TotalExecutionTimeInMS"] = performanceDataDO.TotalExecutionTimeInMS;
            dr["StartTime"] = performanceDataDO.StartTime;
            dr["Input"] = performanceDataDO.Input;
            dtPerformanceData.Rows.Add(dr);

            foreach (var childPerformanceDataDO in performanceDataDO.ChildrenPerformanceDataDOs)
            {
                // Overwrites the child's own ReferenceID before the recursive call, so deeper
                // levels inherit the top-level value.
                childPerformanceDataDO.ReferenceID = performanceDataDO.ReferenceID;
                SetPerformanceData(dtPerformanceData, childPerformanceDataDO);
            }
        }

        /// <summary>
        /// Returns the picture ID, either for an existing picture with the same UploadedPath or for
        /// a newly saved one. It also fills pictureDO.PictureID. The return value is -1 on failure
        /// or exception, with details in mySqlResponse.
        /// </summary>
        public long InsertPicture(out MySqlResponseType mySqlResponse, PictureDOType pictureDO, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            mySqlResponse = new MySqlResponseType();
            mySqlResponse.PerformanceDataObject.EntityName = EntityNameEnum.Pictures;
            DateTime startTime = DateTime.UtcNow;

            try
            {
                // check if this picture already exists
                PictureDOType newPictureDO;
                // Only a non-blank UploadedPath can match a stored picture; pictures without one
                // are always saved as new rows.
                if (!string.IsNullOrWhiteSpace(pictureDO.UploadedPath))
                {
                    newPictureDO = GetPictureByUploadedPath(pictureDO.UploadedPath, dbConnection, dbTransaction);
                }
                else
                {
                    newPictureDO = null;
                }
                if (newPictureDO != null)
                {
                    // save the picture id and return in.
                    pictureDO.PictureID = newPictureDO.PictureID;
                    pictureDO.LocalComputerName = newPictureDO.LocalComputerName;
                    pictureDO.LocalPath = newPictureDO.LocalPath;
                    pictureDO.UploadedPath = newPictureDO.UploadedPath;
                    pictureDO.PictureSource = newPictureDO.PictureSource;
                    pictureDO.UseByDate = newPictureDO.UseByDate;
                    if (newPictureDO.DateUploaded != null)
                    {
                        pictureDO.DateUploaded = newPictureDO.DateUploaded.Value;
                    }
                    if (newPictureDO.CreationDate != null)
                    {
                        pictureDO.CreationDate = newPictureDO.CreationDate.Value;
                    }
                    if (newPictureDO.LastModificationDate != null)
                    {
                        pictureDO.LastModificationDate = newPictureDO.LastModificationDate;
                    }
                    pictureDO.PictureTitle = newPictureDO.PictureTitle;
                    pictureDO.LocalImageWidth = newPictureDO.LocalImageWidth;
                    pictureDO.LocalImageHeight = newPictureDO.LocalImageHeight;
                    pictureDO.PictureLastModifiedOn = newPictureDO.PictureLastModifiedOn;
                    pictureDO.UploadTimeInSecs = newPictureDO.UploadTimeInSecs;
                    pictureDO.UploadErrorMessage = newPictureDO.UploadErrorMessage;
                    // This early return still passes through the finally block, so timing is
                    // recorded for matches too.
                    return pictureDO.PictureID;
                }

                // if the picture does not exist, create it

                if (string.IsNullOrWhiteSpace(pictureDO.LocalPath))
                {
                    // A blank LocalPath falls back to the uploaded URL, so the saved row always
                    // has some LocalPath when an UploadedPath exists.
                    pictureDO.LocalPath = pictureDO.UploadedPath;
                }

                var savedPictureID = SavePicture(pictureDO, dbConnection, dbTransaction);
                // SavePicture signals success with a positive ID. Zero or a negative value falls
                // through to the error message and the -1 result.
                if (savedPictureID > 0)
                {
                    pictureDO.PictureID = savedPictureID;
                    return savedPictureID;
                }

                mySqlResponse.AddErrorMessage("Could not insert picture. UploadURL: " + pictureDO.UploadedPath);
            }
            catch (Exception ex)
            {
                mySqlResponse.AddExceptionMessage(ex);
                HandleException(ex);
            }
            finally
            {
                mySqlResponse.PerformanceDataObject.TotalExecutionTimeInMS = (DateTime.UtcNow - startTime).TotalMilliseconds;
            }
            return -1;
        }

        /// <summary>
        /// Returns null for a blank path or when no row matches. Otherwise it maps the first
        /// matching row into a PictureDOType through CreateDO.
        /// </summary>
        private PictureDOType GetPictureByUploadedPath(string uploadedPath,
                                                       DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            if (string.IsNullOrWhiteSpace(uploadedPath))
            {
                return null;
            }

            var strSQL = "SELECT * FROM " + TableNamesEnum.Pictures + " WHERE UploadedPath = @p1";

            int numParams = 1;
            var parameters = GetDbParameters(numParams);
            int currentParamNum = 0;
            // The post-increment fills slot 0 and advances the counter, so the parameter array can
            // grow by adding parameters in order.
            parameters[currentParamNum++].Value = uploadedPath;

            DataTable dt = ExecuteSelectSQL(strSQL, parameters, dbConnection, dbTransaction);
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }
            PictureDOType pictureDO = this.CreateDO<PictureDOType>(dt.Rows[0]);
            return pictureDO;
        }

        public DataTable GetAllPictures(DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            // Returns the whole Pictures table with no filter or ordering.
            string strSQL = "SELECT * FROM " + TableNamesEnum.Pictures;
            DataTable dt = ExecuteSelectSQL(strSQL, null, dbConnection, dbTransaction);
            return dt;
        }

        public DataTable GetAllPicturesWithMissingDimensions(DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            // A missing dimension is either NULL or 0. A row with either width or height unknown
            // is included.
            string strSQL = "SELECT * FROM " + TableNamesEnum.Pictures + " WHERE LocalImageWidth IS NULL OR LocalImageHeight IS NULL OR LocalImageWidth = 0 OR LocalImageHeight = 0";
            DataTable dt = ExecuteSelectSQL(strSQL, null, dbConnection, dbTransaction);
            return dt;
        }

        public DataTable GetPictureByID(long pictureID, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            string strSQL = "SELECT * FROM " + TableNamesEnum.Pictures + " WHERE PictureID = @p1";
            DbParameter[] parameters = GetDbParameters(1);
            parameters[0].Value = pictureID;

            DataTable dt = ExecuteSelectSQL(strSQL, parameters, dbConnection, dbTransaction);
            return dt;
        }

        /// <summary>
        /// Returns at most 50 pictures that have no UploadedPath yet, lowest PictureID first, so
        /// repeated calls work through the backlog in ID order.
        /// </summary>
        public DataTable GetPicturesToUpload(
         DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            // get 50 as the local pictures could be as many as a few thousand and it takes a long time to iterate through all of them. 
            string strSQL = "SELECT TOP 50 * FROM " + TableNamesEnum.Pictures + " WHERE UploadedPath IS NULL AND LocalPath NOT LIKE 'http://%' AND LocalPath NOT LIKE 'https://%' ORDER BY PictureID";

            var dt = ExecuteSelectSQL(strSQL, null, dbConnection, dbTransaction);
            return dt;
        }

        public DataTable GetAllPicturesForProduct(long productID,
                                       DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            // Joins through ProductPictures on PictureID, and the rows come back in the link
            // table's Sno order. A picture linked twice to the same product appears twice.
            string strSQL = "SELECT p.* FROM " + TableNamesEnum.Pictures + " p, " + TableNamesEnum.ProductPictures +
                             " pp WHERE p.PictureID = pp.PictureID AND pp.ProductID = @p1 ORDER BY pp.Sno";

            DbParameter[] parameters = GetDbParameters(1);
            parameters[0].Value = productID;

            var dt = ExecuteSelectSQL(strSQL, parameters, dbConnection, dbTransaction);
            return dt;
        }

        /// <summary>
        /// The ID of the first product linked to a stored picture; products reach their pictures
        /// through ProductPictures, as the Pictures table has no ProductID. No row when none is.
        /// </summary>
        public DataTable GetFirstProductWithPictures(DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            return ExecuteSelectSQL(GetFirstProductWithPicturesSQL(), null, dbConnection, dbTransaction);
        }

        internal static string GetFirstProductWithPicturesSQL()
        {
            // The query text is built separately from its execution, so it can be obtained without
            // a database call. ProductID > 0 skips links with a zero or negative product ID. The
            // inner join skips links whose picture row no longer exists.
            return "SELECT TOP 1 pp.ProductID FROM " + TableNamesEnum.ProductPictures + " pp INNER JOIN " + TableNamesEnum.Pictures +
                   " p ON p.PictureID = pp.PictureID WHERE pp.ProductID > 0";
        }

        public string GetPicturesViewSQL()
        {
            // Selects every Pictures column under the table's alias, with an always-true WHERE 1 =
            // 1, so further filters can be appended as AND clauses.
            string tablePrefix = GetTablePrefix(TableNamesEnum.Pictures);
            string selectSQL = "SELECT " + tablePrefix + ".* FROM " + TableNamesEnum.Pictures.ToString() + " " + tablePrefix + SharedNonUIConstantsType.WHERE + "1 = 1";
            return selectSQL;
        }
    }
}
