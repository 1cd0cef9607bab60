/*
 * Builds sales-report items and the SQL for the listing and listing-template views on the shared
 * SQL Server manager, and adds a few DataTable helpers. GetSalesReport joins one transaction row
 * with its order, listing, product, shipping address and consignor rows into a SaleReportItemDO.
 * For consignor sales it hands that object to CalculateConsignorCommission, which picks a slab
 * rate, computes commission and payout, and adds a per-listing charge counted by walking the
 * relist chain. The view-SQL methods take a configured column list, rewrite certain prefixed
 * column names into SQL expressions, and append a fixed FROM clause of left joins that ends in
 * WHERE 1 = 1. AddDeletedColumnToTable and RemoveDeletedColumnFromTable are used as a pair around
 * a caller's edits, and SaveException turns an exception into an error message saved through
 * SaveMessage.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Common.DataObject;
using Main.DataObject;
using Common;
using System.Resources;
using System.Data.SqlClient;
using System.Data.Common;
using Google.Apis.Upload;

namespace Main.DatabaseManager
{
    public abstract partial class BaseSQLServerDatabaseManagerType
    {
        /// <summary>
        /// Turns an exception into an error MessageDOType carrying its message, source and stack
        /// trace, then saves it through SaveMessage, passing along the optional connection and
        /// transaction (null when not supplied).
        /// </summary>
        public void SaveException(Exception exception, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            MessageDOType messageDO = new MessageDOType();

            messageDO.MessageType = MessageType.Error; // we're saving the exception, so definitely set this to error
            messageDO.MessageText = exception.Message;


            // An empty or whitespace Source maps straight to Other without trying to parse it.
            if (String.IsNullOrWhiteSpace(exception.Source))
            {
                messageDO.MessageSource = MessageSource.Other;
            }
            else //try to parse the exception.Source in to an enum
            {
                MessageSource? ms = null; // nullable int to store result of Enum.Parse
                try
                {
                    // Enum.Parse is case-sensitive here and throws ArgumentException when the text
                    // names no member; the empty catch leaves ms null, so the code falls back to
                    // Other. A numeric string such as "7" also parses, giving that underlying
                    // value even if no member is defined for it.
                    ms = Enum.Parse(typeof(MessageSource), exception.Source) as MessageSource?;

                }
                catch (Exception)
                {

                }
 
                if (ms == null)
                {
                    messageDO.MessageSource = MessageSource.Other;
                }
                else
                {
                    messageDO.MessageSource = ms.Value;
                }
            }
            
            // StackTrace is null for an exception object that was never thrown, so TechMessage can
            // be null.
            messageDO.TechMessage = exception.StackTrace;

            SaveMessage(messageDO, dbConnection, dbTransaction);
        }

        /// <summary>
        /// Returns a DataTable with the table's current full column set and no rows. The caller's
        /// dummyWhereClause is appended as-is after SELECT * FROM &lt;table&gt; WHERE; a clause
        /// that matches nothing, such as 1 = 0, avoids reading any data.
        /// </summary>
        public DataTable GetEmptyDataTable(TableNamesEnum tableName, string dummyWhereClause, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
                //doing a select * with a where clause is not a good idea since columns may have been added
            //when the code is running after the the database of interest is selected while the GetEmptyDataTable 
            //method will be called with a table that doesn't have the column by using a hardcoded string in the method 
            //being looked for .
            //so we need to use a dummyWhereClause param to be able to construct the select *

            string sql = "SELECT * FROM " + tableName + " WHERE " + dummyWhereClause;

            DataTable dataTable = ExecuteSelectSQL(sql, null, dbConnection, dbTransaction); // get a DataTable that has all the columns in the table ready to insert records

            // If the clause did match rows, they are dropped and AcceptChanges clears any pending
            // state, so the table comes back empty. A null result from ExecuteSelectSQL is
            // returned as null.
            if (dataTable != null && dataTable.Rows.Count > 0)
            {
                dataTable.Rows.Clear();
                dataTable.AcceptChanges();
            }

            return dataTable;
        }

        //used to mark records that are new in a DataTable
        //Any previous records in the DataTable are not marked as new
        //This is used in scenarios where we want to bring in data that is already in the database
        //because we will be using DBBulkTableUpsert
        internal static DataColumn AddDeletedColumnToTable(DataTable dataTable)
        {
            // Adds a bool IsDeleted column and sets it to true on every row already in the table.
            // Between this call and RemoveDeletedColumnFromTable, the caller sets IsDeleted to
            // false on rows that should stay; every row still flagged true is deleted afterwards.
            DataColumn dcIsDeleted = new DataColumn("IsDeleted");
            dcIsDeleted.DataType = typeof(bool);
            dataTable.Columns.Add(dcIsDeleted);

            foreach (DataRow drTable in dataTable.Rows)
            {
                drTable[dcIsDeleted] = true;
            }

            // AcceptChanges right after writing the flags returns the existing rows to the
            // Unchanged state, so adding the column and setting the flags is not itself seen as a
            // change by later change-based processing.
            dataTable.AcceptChanges();

            // The column is returned so the caller can set flags on it and later pass the same
            // column to RemoveDeletedColumnFromTable.
            return dcIsDeleted;
        }

        //used in any methods to delete the records marked with IsNew = false
        //The column is deleted from the DataTable
        //This is used in scenarios where we want to bring in data that is already in the database
        //because we will be using DBBulkTableUpsert
        internal static void RemoveDeletedColumnFromTable(DataTable dataTable, DataColumn dcIsDeleted)
        {
            // Rows still flagged true get Delete(); a row loaded from the database stays in the
            // collection in the Deleted state rather than being removed. AcceptChanges is not
            // called, so these deletions stay pending for whatever writes the table next.
            foreach (DataRow drTable in dataTable.Rows)
            {
                if (Convert.ToBoolean(drTable[dcIsDeleted]))
                {
                    drTable.Delete();
                }
            }
            // Dropping the helper column last restores the table's original columns while keeping
            // the pending deletions.
            dataTable.Columns.Remove(dcIsDeleted);
        }

        /// <summary>
        /// Builds one SaleReportItemDO from a transaction row. It combines that row with the order
        /// (currency, checkout status, shipping address), the listing (title, product), the product
        /// (SKU), the address and, for consignor sales, the consignor and its policy. All lookups
        /// use the caller's connection and transaction. The order and listing lookups must return
        /// at least one row, because Rows[0] is read without a check. Empty consignor, address and
        /// product lookups only leave their fields unset.
        /// </summary>
        public SaleReportItemDO GetSalesReport(DataRow drTransaction, DbConnection dbConnection, DbTransaction dbTransaction)
        {
            DataTable dtListing = GetListingByeBayItemID(drTransaction["ItemID"] as string, dbConnection, dbTransaction);
            DataTable dtOrder = GetOrderByID(drTransaction["OrderID"] as string, dbConnection, dbTransaction);

            //populate data from the transactions table
            SaleReportItemDO saleReportItemDO = new SaleReportItemDO();
            // `as string` yields null for DBNull, so a null ID column gives a null field rather
            // than an exception.
            saleReportItemDO.OrderLineItemID = drTransaction["OrderLineItemID"] as string; //via transaction
            saleReportItemDO.ItemID = drTransaction["ItemID"] as string;
            saleReportItemDO.TransactionID = drTransaction["TransactionID"] as string;
            saleReportItemDO.OrderID = drTransaction["OrderID"] as string;
            saleReportItemDO.SaleDate = Convert.ToDateTime(drTransaction["CreatedDate"]);
            saleReportItemDO.ListingSiteID = drTransaction["ListingSiteID"] as string;

            // Currency and checkout status come from the first order row.
            saleReportItemDO.TransactionCurrency = dtOrder.Rows[0]["Currency"] as string; //via order
            saleReportItemDO.Quantity = Convert.ToInt32(drTransaction["QuantityPurchased"]);
            saleReportItemDO.OrderSubTotal = Convert.ToDouble(drTransaction["TransactionPrice"]) * Convert.ToInt32(drTransaction["QuantityPurchased"]);

            saleReportItemDO.ItemCost = Convert.ToDouble(drTransaction["ItemCost"]);
            // The Original* fields here and below start equal to their working values; nothing
            // later in this method changes them.
            saleReportItemDO.OriginalItemCost = saleReportItemDO.ItemCost;
            
            saleReportItemDO.CMP_ShippingServiceCost = Convert.ToDouble(drTransaction["CMP_ShippingServiceCost"]);
            saleReportItemDO.CMP_SalesTaxAmount = Convert.ToDouble(drTransaction["CMP_SalesTaxAmount"]);

            saleReportItemDO.CMP_AdjustmentAmount = Convert.ToDouble(drTransaction["CMP_AdjustmentAmount"]);

            saleReportItemDO.CMP_TotaleBayFees = Convert.ToDouble(drTransaction["CMP_TotaleBayFees"]);
            saleReportItemDO.CMP_PayPalFees = Convert.ToDouble(drTransaction["CMP_PayPalFees"]);
            saleReportItemDO.CMP_FinalValueFee = Convert.ToDouble(drTransaction["CMP_FinalValueFee"]);

            //calculated out - EXPENSES
            saleReportItemDO.CMP_HandlingCostToSeller = Convert.ToDouble(drTransaction["CMP_HandlingCostToSeller"]);
            saleReportItemDO.Original_CMP_HandlingCostToSeller = saleReportItemDO.CMP_HandlingCostToSeller;
            saleReportItemDO.CMP_ShippingCostToSeller = Convert.ToDouble(drTransaction["CMP_ShippingCostToSeller"]);
            saleReportItemDO.Original_CMP_ShippingCostToSeller = saleReportItemDO.CMP_ShippingCostToSeller;

            // A non-null ConsignorID marks the sale as a consignor sale even if no consignor row
            // is found; in that case ConsignorID and ConsignorName stay unset.
            if (drTransaction["ConsignorID"] != DBNull.Value)
            {
                saleReportItemDO.IsConsignorSale = true;

                long consignorID = Convert.ToInt64(drTransaction["ConsignorID"]);
                DataTable dtConsignor = GetConsignorByID(consignorID, dbConnection, dbTransaction);
                if (dtConsignor != null && dtConsignor.Rows.Count > 0)
                {
                    saleReportItemDO.ConsignorID = consignorID;
                    saleReportItemDO.OriginalConsignorID = consignorID;
                    saleReportItemDO.ConsignorName = dtConsignor.Rows[0]["ConsignorName"] as string; // populated to display table if this is a consignor transaction
                }
                if (drTransaction["ConsignorPolicyID"] != DBNull.Value)
                {
                    // The commission calculation reads OrderSubTotal, CMP_ShippingCostToSeller and
                    // the item's TotalOut and TotalInExcludingTaxes. It must therefore run after
                    // the cost and fee fields above are filled; the address, title and SKU set
                    // later do not feed it.
                    CalculateConsignorCommission(Convert.ToInt64(drTransaction["ConsignorPolicyID"]), saleReportItemDO, dbConnection, dbTransaction);
                }

                // A null IsConsignorPaid leaves the flag and its Original copy at their defaults.
                if (drTransaction["IsConsignorPaid"] != DBNull.Value)
                {
                    saleReportItemDO.IsConsignorPaid = Convert.ToBoolean(drTransaction["IsConsignorPaid"]);
                    saleReportItemDO.OriginalIsConsignorPaid = saleReportItemDO.IsConsignorPaid;
                }
            }
            else
            {
                saleReportItemDO.IsConsignorSale = false;
            }

            saleReportItemDO.CheckoutStatus_Status = dtOrder.Rows[0]["CheckoutStatus_Status"] as string; //via order

            
            long shippingAddressID = 0;
            // A null ShippingAddressID counts as 0, and any value not above zero skips the address
            // lookup. The name, street, city, state, country, postal code and phone fields then
            // stay unset.
            if (dtOrder.Rows[0]["ShippingAddressID"] != DBNull.Value)
            {
                shippingAddressID = Convert.ToInt64(dtOrder.Rows[0]["ShippingAddressID"]);
            }
            if (shippingAddressID > 0)
            {
                //populate addtional data from other tables
                DataTable dtAddress = GetAddressByAddressID(shippingAddressID, dbConnection, dbTransaction);
                if (dtAddress != null && dtAddress.Rows.Count > 0)
                {
                    saleReportItemDO.Name = dtAddress.Rows[0]["Name"] as string; //via address
                    saleReportItemDO.Street = dtAddress.Rows[0]["Street"] as string; //via address
                    saleReportItemDO.Street1 = dtAddress.Rows[0]["Street1"] as string; //via address
                    saleReportItemDO.Street2 = dtAddress.Rows[0]["Street2"] as string; //via address
                    saleReportItemDO.CityName = dtAddress.Rows[0]["CityName"] as string; //via address
                    saleReportItemDO.StateOrProvince = dtAddress.Rows[0]["StateOrProvince"] as string; //via address
                    saleReportItemDO.CountryName = dtAddress.Rows[0]["CountryName"] as string; //via address
                    saleReportItemDO.PostalCode = dtAddress.Rows[0]["PostalCode"] as string; //via address
                    saleReportItemDO.Phone = dtAddress.Rows[0]["Phone"] as string; //via address
                }
            }

            saleReportItemDO.BuyerEmailAddress = drTransaction["BuyerEmailAddress"] as string; //via transaction

            // Convert.ToString turns DBNull into an empty string, so a null title gives "" rather
            // than null. The listing's ProductID is then converted to long for the product lookup,
            // and SKU stays unset when that lookup returns no row.
            saleReportItemDO.ItemTitle = Convert.ToString(dtListing.Rows[0]["Title"]);
            
            //sku via Listing.ProductID -> Products table
            DataTable dtProducts = GetProductByID(Convert.ToInt64(dtListing.Rows[0]["ProductID"]), dbConnection, dbTransaction);
            if (dtProducts != null && dtProducts.Rows.Count > 0)
            {
                saleReportItemDO.SKU = Convert.ToString(dtProducts.Rows[0]["SKU"]);
            }

            return saleReportItemDO;
        }

        /// <summary>
        /// Loads the consignor policy and its rate rows, chooses one rate row, and writes the
        /// policy details, commission and amount payable into saleReportItemDO. It returns early
        /// and leaves commission and payout unset in three cases. If the policy row is missing, it
        /// writes nothing. If the policy has no rates, or no rate row fits the sale, the policy ID,
        /// name and per-listing charge have already been written.
        /// </summary>
        private void CalculateConsignorCommission(long consignorPolicyID, SaleReportItemDO saleReportItemDO, DbConnection dbConnection, DbTransaction dbTransaction)
        {
            DataTable dtPolicy = GetConsignorPolicyByID(consignorPolicyID, dbConnection, dbTransaction);

            if (dtPolicy == null || dtPolicy.Rows.Count == 0)
            {
                return;
            }

            saleReportItemDO.ConsignorPolicyID = consignorPolicyID;
            saleReportItemDO.OriginalConsignorPolicyID = consignorPolicyID;
            saleReportItemDO.PolicyName = dtPolicy.Rows[0]["PolicyName"] as string;

            // AmountToChargeForEachListing stays null when the column is null, which later skips
            // the per-listing charge entirely.
            if (dtPolicy.Rows[0]["AmountToChargeForEachListing"] != DBNull.Value)
            {
                saleReportItemDO.AmountToChargeForEachListing = Convert.ToDouble(dtPolicy.Rows[0]["AmountToChargeForEachListing"]);
            }

            DataTable dtConsignorPolicyRates = GetConsignorPolicyRatesByID(consignorPolicyID, dbConnection, dbTransaction);

            if (dtConsignorPolicyRates == null || dtConsignorPolicyRates.Rows.Count == 0)
            {
                return;
            }

            // Rate rows are scanned in the order the lookup returns them. A row with a null or
            // zero EndingSaleAmount is taken at once as an open-ended slab, even if later rows
            // have bounds. Otherwise the row's bound is compared with TotalInExcludingTaxes when
            // that row's SaleAmountIncludesBuyerPaidShipping is set, or with OrderSubTotal when it
            // is not, and the first row whose bound is at least that amount wins. For example,
            // bounds 100, 500 and null with a subtotal of 250 pick the 500 row; a subtotal of 900
            // picks the null row.
            DataRow drPolicyRateToUse = null;
            foreach (DataRow dr in dtConsignorPolicyRates.Rows)
            {
                if (dr["EndingSaleAmount"] == DBNull.Value || Convert.ToDouble(dr["EndingSaleAmount"]) == 0)
                {
                    drPolicyRateToUse = dr;
                    break;
                }

                if (Convert.ToBoolean(dr["SaleAmountIncludesBuyerPaidShipping"]))
                {
                    if (saleReportItemDO.TotalInExcludingTaxes <= Convert.ToDouble(dr["EndingSaleAmount"]))
                    {
                        drPolicyRateToUse = dr;
                        break;
                    }
                }
                else
                {
                    if (saleReportItemDO.OrderSubTotal <= Convert.ToDouble(dr["EndingSaleAmount"]))
                    {
                        drPolicyRateToUse = dr;
                        break;
                    }
                }
            }

            if (drPolicyRateToUse == null)
            {
                return;
            }

            string policyType = drPolicyRateToUse["PolicyType"] as string;
            double percentOrAmount = Convert.ToDouble(drPolicyRateToUse["PercentOrAmount"]);
            double additionalAmountToChargeForPercentBasedSlabRate = 0;
            // A null additional amount stays 0, so the percentage-based branches add nothing extra
            // for it.
            if (drPolicyRateToUse["AdditionalAmountToChargeForPercentBasedSlabRate"] != DBNull.Value)
            {
                additionalAmountToChargeForPercentBasedSlabRate = Convert.ToDouble(drPolicyRateToUse["AdditionalAmountToChargeForPercentBasedSlabRate"]);
            }
            bool saleAmountIncludesBuyerPaidShipping = Convert.ToBoolean(drPolicyRateToUse["SaleAmountIncludesBuyerPaidShipping"]);
            bool excludeShippingIncurredFromExpenses = Convert.ToBoolean(drPolicyRateToUse["ExcludeShippingIncurredFromExpenses"]);

            saleReportItemDO.PolicyType = policyType;
            saleReportItemDO.PercentOrAmount = percentOrAmount;
            saleReportItemDO.AdditionalAmountToChargeForPercentBasedSlabRate = additionalAmountToChargeForPercentBasedSlabRate;

            // Policy types are compared by enum member name. A PolicyType that matches no branch
            // leaves ConsignorCommission as it was before this call, though the per-listing charge
            // and payout below still run.
            if (policyType == PolicyTypeEnum.FixedAmount.ToString())
            {
                // The commission is the flat amount itself; for example, PercentOrAmount 5 gives 5
                // whatever the sale amount.
                saleReportItemDO.ConsignorCommission = percentOrAmount; //no expenses should be taken out 
            }
            else if (policyType == PolicyTypeEnum.FixedAmountPlusExpenses.ToString())
            {
                // The commission is the flat amount plus TotalOut, minus the seller's shipping
                // cost when shipping is excluded from expenses. For example, amount 5, TotalOut 30
                // and shipping cost 12 give 23 when excluded and 35 otherwise. No rounding is
                // applied in this branch.
                if (excludeShippingIncurredFromExpenses)
                {
                    saleReportItemDO.ConsignorCommission = percentOrAmount + saleReportItemDO.TotalOut - saleReportItemDO.CMP_ShippingCostToSeller;
                }
                else
                {
                    saleReportItemDO.ConsignorCommission = percentOrAmount + saleReportItemDO.TotalOut;
                }
            }
            else if (policyType == PolicyTypeEnum.FixedPercentage.ToString())
            {
                // The base is the full sale amount, chosen by the rate's shipping flag, and the
                // commission is the additional amount plus the base times the percent, rounded to
                // 2 places. For example, base 200, 10 percent and additional 2 give 2 + 20.00 =
                // 22.00. Math.Round without a MidpointRounding argument rounds halves to even, so
                // 0.125 becomes 0.12.
                if (saleAmountIncludesBuyerPaidShipping)
                {
                    saleReportItemDO.SaleAmountUsedForCalculatingCommission = saleReportItemDO.TotalInExcludingTaxes;
                }
                else
                {
                    saleReportItemDO.SaleAmountUsedForCalculatingCommission = saleReportItemDO.OrderSubTotal; // consignor is only paid of the sale value of the item (doesn't take into the account the shipping paid)
                }
                saleReportItemDO.ConsignorCommission = additionalAmountToChargeForPercentBasedSlabRate + (Math.Round(saleReportItemDO.SaleAmountUsedForCalculatingCommission * percentOrAmount / 100, 2));
            }
            else if (policyType == PolicyTypeEnum.FixedPercentagePlusExpenses.ToString())
            {
                // Here the base is the sale amount (TotalInExcludingTaxes or OrderSubTotal, per
                // the rate's shipping flag) minus expenses. Expenses are TotalOut, or TotalOut
                // less CMP_ShippingCostToSeller when shipping is excluded. The base goes negative
                // when expenses exceed the sale amount.
                if (saleAmountIncludesBuyerPaidShipping)
                {
                    if (excludeShippingIncurredFromExpenses)
                    {
                        //the base amount is the total out minus -> shipping incurred from expenses + additional amount to charge for slab based commission rate
                        saleReportItemDO.SaleAmountUsedForCalculatingCommission = (saleReportItemDO.TotalInExcludingTaxes - (saleReportItemDO.TotalOut - saleReportItemDO.CMP_ShippingCostToSeller));
                    }
                    else
                    {
                        //the base amount is the total out minus -> shipping incurred from expenses + additional amount to charge for slab based commission rate
                        saleReportItemDO.SaleAmountUsedForCalculatingCommission = (saleReportItemDO.TotalInExcludingTaxes - saleReportItemDO.TotalOut);
                    }
                }
                else
                {
                    if (excludeShippingIncurredFromExpenses)
                    {
                        //the base amount is the total out minus -> shipping incurred from expenses + additional amount to charge for slab based commission rate
                        saleReportItemDO.SaleAmountUsedForCalculatingCommission = (saleReportItemDO.OrderSubTotal - (saleReportItemDO.TotalOut - saleReportItemDO.CMP_ShippingCostToSeller));
                    }
                    else
                    {
                        //the base amount is the total out minus -> shipping incurred from expenses + additional amount to charge for slab based commission rate
                        saleReportItemDO.SaleAmountUsedForCalculatingCommission = saleReportItemDO.OrderSubTotal - saleReportItemDO.TotalOut; // consignor is only paid of the sale value of the item (doesn't take into the account the shipping paid)
                    }
                }

                // The same expenses taken out of the base are added back after the percentage, and
                // rounding covers that whole sum before the additional amount is added. For
                // example, subtotal 200, TotalOut 50, shipping cost 20 (excluded) and 10 percent
                // give expenses 30, base 170, and a commission of additional + round(17 + 30) =
                // additional + 47.
                if (excludeShippingIncurredFromExpenses)
                {
                    saleReportItemDO.ConsignorCommission = additionalAmountToChargeForPercentBasedSlabRate + Math.Round((saleReportItemDO.SaleAmountUsedForCalculatingCommission * percentOrAmount / 100 + (saleReportItemDO.TotalOut - saleReportItemDO.CMP_ShippingCostToSeller)),2);
                }
                else
                {
                    saleReportItemDO.ConsignorCommission = additionalAmountToChargeForPercentBasedSlabRate + Math.Round((saleReportItemDO.SaleAmountUsedForCalculatingCommission * percentOrAmount / 100 + saleReportItemDO.TotalOut), 2);
                }
            }
            else if (policyType == PolicyTypeEnum.FixedPercentageOfTotalSaleValePlusExpenses.ToString()) //EXPENSES are ADDED
            {
                // Unlike the previous policy, the percentage applies to the full sale amount
                // before expenses, and expenses are then added on top. For example, subtotal 200,
                // 10 percent, TotalOut 50 and shipping 20 excluded give additional + round(20 +
                // 30) = additional + 50.
                if (saleAmountIncludesBuyerPaidShipping)
                {
                    saleReportItemDO.SaleAmountUsedForCalculatingCommission = saleReportItemDO.TotalInExcludingTaxes;
                }
                else
                {
                    saleReportItemDO.SaleAmountUsedForCalculatingCommission = saleReportItemDO.OrderSubTotal;
                }

                if (excludeShippingIncurredFromExpenses)
                {
                    saleReportItemDO.ConsignorCommission = additionalAmountToChargeForPercentBasedSlabRate + Math.Round((saleReportItemDO.SaleAmountUsedForCalculatingCommission * percentOrAmount / 100 + (saleReportItemDO.TotalOut - saleReportItemDO.CMP_ShippingCostToSeller)),2);
                }
                else
                {
                    saleReportItemDO.ConsignorCommission = additionalAmountToChargeForPercentBasedSlabRate + Math.Round((saleReportItemDO.SaleAmountUsedForCalculatingCommission * percentOrAmount / 100 + saleReportItemDO.TotalOut),2);
                }
            }

            // Each listing of the item costs AmountToChargeForEachListing: the original listing
            // plus every relist found through the RelistedItemID chain. For example, a charge of
            // 0.50 with two relists gives 3 listings and adds 1.50 to the commission. The relist
            // lookup is given no connection or transaction.
            if (saleReportItemDO.AmountToChargeForEachListing.HasValue)
            {
                int numTimesRelisted = GetNumberOfTimesItemWasRelisted(saleReportItemDO.ItemID);
                int numListingsMade = 1 + numTimesRelisted;
                double valToAdd = numListingsMade * saleReportItemDO.AmountToChargeForEachListing.Value;

                saleReportItemDO.NumTimesListed = numListingsMade;
                saleReportItemDO.ConsignorCommission += valToAdd;
            }

            // The payout is the same sale amount the rate flag selects minus the final commission;
            // for example, subtotal 200 with commission 22 leaves 178. Only
            // SaleAmountIncludesBuyerPaidShipping affects this choice; the shipping-expense
            // exclusion does not.
            if (saleAmountIncludesBuyerPaidShipping)
            {
                saleReportItemDO.AmountPayableToConsignor = saleReportItemDO.TotalInExcludingTaxes - saleReportItemDO.ConsignorCommission; // consignor is only paid of the sale value of the item (doesn't take into the account the shipping paid)
            }
            else
            {
                saleReportItemDO.AmountPayableToConsignor = saleReportItemDO.OrderSubTotal - saleReportItemDO.ConsignorCommission; // consignor is only paid of the sale value of the item (doesn't take into the account the shipping paid)
            }
        }

        /// <summary>
        /// Follows RelistedItemID links from the given item ID, one listing lookup per hop, and
        /// counts each non-blank link. For example, A relisted as B, and B as C where C has a null
        /// link, returns 2. The walk stops when a lookup returns no row or the link is null. A
        /// blank but non-null link is not counted but is still followed.
        /// </summary>
        private int GetNumberOfTimesItemWasRelisted(string itemID)
        {
            int timesListed = 0;
            while (true)
            {
                // Each hop passes null for both the connection and the transaction.
                DataTable dt = GetListingByeBayItemID(itemID, null, null);
                if (dt == null || dt.Rows.Count == 0)
                {
                    break;
                }

                if (dt.Rows[0]["RelistedItemID"] == DBNull.Value)
                {
                    break;
                }

                itemID = Convert.ToString(dt.Rows[0]["RelistedItemID"]);
                if (!String.IsNullOrWhiteSpace(itemID))
                {
                    timesListed++;
                }
            }
            return timesListed;
        }

        /// <summary>
        /// Builds the FROM clause for the listing-template view: templates left-joined to their
        /// product, that product's picture link with Sno 1 and its Pictures row, and the auto-list
        /// rule through its link table. The left joins keep templates with no product, picture or
        /// rule, with those columns null. A template with several rows in
        /// ListingTemplatesWithAutoListRule appears once per row. The trailing WHERE 1 = 1 lets
        /// further conditions be appended with AND.
        /// </summary>
        internal static string GetListingTemplatesViewSQLFromClause()
        {
            string ltTablePrefix = GetTablePrefix(TableNamesEnum.ListingTemplates);
            string pTablePrefix = GetTablePrefix(TableNamesEnum.Products);
            string ltwClTablePrefix = GetTablePrefix(TableNamesEnum.ListingTemplatesWithAutoListRule);
            string clTablePrefix = GetTablePrefix(TableNamesEnum.AutoListRule);
            string ptTablePrefix = GetTablePrefix(TableNamesEnum.ProductPictures);
            string pictTablePrefix = GetTablePrefix(TableNamesEnum.Pictures);

            string fromClause = "FROM " + TableNamesEnum.ListingTemplates + " " + ltTablePrefix + " " +
                                "LEFT JOIN " + TableNamesEnum.Products + " " + pTablePrefix + " ON " + pTablePrefix + ".ProductID = " + ltTablePrefix + ".ProductID " +
                                "LEFT JOIN " + TableNamesEnum.ProductPictures + " " + ptTablePrefix + " ON " + ptTablePrefix + ".ProductID = " + pTablePrefix + ".ProductID AND " + ptTablePrefix + ".Sno = 1 " +
                                "LEFT JOIN " + TableNamesEnum.Pictures + " " + pictTablePrefix + " ON " + pictTablePrefix + ".PictureID = " + ptTablePrefix + ".PictureID " +
                                "LEFT JOIN " + TableNamesEnum.ListingTemplatesWithAutoListRule + " " + ltwClTablePrefix + " ON " + ltwClTablePrefix + ".ListingTemplateID = " + ltTablePrefix + ".ListingTemplateID " +
                                "LEFT JOIN " + TableNamesEnum.AutoListRule + " " + clTablePrefix + " ON " + clTablePrefix + ".RuleID = " + ltwClTablePrefix + ".RuleID" +
                                SharedNonUIConstantsType.WHERE + "1 = 1";

            return fromClause;
        }

        /// <summary>
        /// Same shape as the template clause, but starting from Listing and joining ListingRules; a
        /// listing with several ListingRules rows appears once per rule row.
        /// </summary>
        internal static string GetListingsViewSQLFromClause()
        {
            string lTablePrefix = GetTablePrefix(TableNamesEnum.Listing);
            string pTablePrefix = GetTablePrefix(TableNamesEnum.Products);
            string lrTablePrefix = GetTablePrefix(TableNamesEnum.ListingRules);
            string ptTablePrefix = GetTablePrefix(TableNamesEnum.ProductPictures);
            string pictTablePrefix = GetTablePrefix(TableNamesEnum.Pictures);

            string fromClause = "FROM " + TableNamesEnum.Listing + " " + lTablePrefix + " " +
                                "LEFT JOIN " + TableNamesEnum.Products + " " + pTablePrefix + " ON " + pTablePrefix + ".ProductID = " + lTablePrefix + ".ProductID " +
                                "LEFT JOIN " + TableNamesEnum.ProductPictures + " " + ptTablePrefix + " ON " + ptTablePrefix + ".ProductID = " + pTablePrefix + ".ProductID AND " + ptTablePrefix + ".Sno = 1 " +
                                "LEFT JOIN " + TableNamesEnum.Pictures + " " + pictTablePrefix + " ON " + pictTablePrefix + ".PictureID = " + ptTablePrefix + ".PictureID " +
                                "LEFT JOIN " + TableNamesEnum.ListingRules + " " + lrTablePrefix + " ON " + lrTablePrefix + ".ListingID = " + lTablePrefix + ".ListingID" +
                                SharedNonUIConstantsType.WHERE + "1 = 1";

            return fromClause;
        }

        /// <summary>
        /// Joins only Products, so none of the picture or rule joins affect the rows this clause
        /// produces.
        /// </summary>
        internal static string GetListingsCountViewSQLFromClause()
        {
            string lTablePrefix = GetTablePrefix(TableNamesEnum.Listing);
            string pTablePrefix = GetTablePrefix(TableNamesEnum.Products);

            string fromClause = "FROM " + TableNamesEnum.Listing + " " + lTablePrefix + " " +
                                "LEFT JOIN " + TableNamesEnum.Products + " " + pTablePrefix + " ON " + pTablePrefix + ".ProductID = " + lTablePrefix + ".ProductID " +
                                SharedNonUIConstantsType.WHERE + " 1 = 1";

            return fromClause;
        }        

        /// <summary>
        /// Gets the column list configured for the named listing-template view, rewrites certain
        /// columns, and returns SELECT &lt;columns&gt; followed by the template FROM clause. Each
        /// rewrite finds a prefixed column name by substring search and replaces only its first
        /// occurrence with an SQL expression aliased back to the column's name. When no columns are
        /// configured the list becomes "*", and none of the rewrites find anything to replace.
        /// </summary>
        public string GetListingTemplatesViewSQL(string viewName, bool generateColumnListOnlyForPrimaryTable = false)
        {
            string listingTemplates_ViewColumnsAsCSV = GetViewColumnsAsCSV(ViewTypeEnum.ListingTemplateView, viewName, generateColumnListOnlyForPrimaryTable);

            if (String.IsNullOrWhiteSpace(listingTemplates_ViewColumnsAsCSV))
            {
                listingTemplates_ViewColumnsAsCSV = "*";
            }


            string ltTablePrefix = GetTablePrefix(TableNamesEnum.ListingTemplates);
            string pTablePrefix = GetTablePrefix(TableNamesEnum.Products);
            string ptTablePrefix = GetTablePrefix(TableNamesEnum.Pictures);

            string thumbnailColName = ptTablePrefix + ".Thumbnail";
            string thumbnail_FromLocalPath_ColName = ptTablePrefix + ".Thumbnail_From_LocalPath";
            string intlSiteVisibilityNA_ColName = ltTablePrefix + ".InternationalSiteVisibilityNA";
            string intlSiteVisibilityUK_ColName = ltTablePrefix + ".InternationalSiteVisibilityUK";
            string intlSiteVisibilityAU_ColName = ltTablePrefix + ".InternationalSiteVisibilityAU";
            string folderIDs_ColName = ltTablePrefix + ".Folder IDs";
            string folderNames_ColName = ltTablePrefix + ".Folder Names";

            string siteIDAndListingDesignerThemeID_ColName = ltTablePrefix + ".SiteIDAndListingDesignerThemeID";
            string eBayUserIDAndStorefront_StoreCategoryID_ColName = ltTablePrefix + ".eBayUserIDAndStorefront_StoreCategoryID";
            string eBayUserIDAndStorefront_StoreCategory2ID_ColName = ltTablePrefix + ".eBayUserIDAndStorefront_StoreCategory2ID";

            string productHeight_ColName = pTablePrefix + ".Height";
            string productLength_ColName = pTablePrefix + ".Length";
            string productWidth_ColName = pTablePrefix + ".Width";
            string productWeightMajor_ColName = pTablePrefix + ".WeightMajor";
            string productWeightMinor_ColName = pTablePrefix + ".WeightMinor";

            // Each regional visibility column present in the list is handed to
            // SetSQLForIntlSiteVisibility, one call per region.
            if (listingTemplates_ViewColumnsAsCSV.Contains(intlSiteVisibilityNA_ColName))
            {
                listingTemplates_ViewColumnsAsCSV = SetSQLForIntlSiteVisibility(TableNamesEnum.ListingTemplates, listingTemplates_ViewColumnsAsCSV, "InternationalSiteVisibilityNA");
            }

            if (listingTemplates_ViewColumnsAsCSV.Contains(intlSiteVisibilityUK_ColName))
            {
                listingTemplates_ViewColumnsAsCSV = SetSQLForIntlSiteVisibility(TableNamesEnum.ListingTemplates, listingTemplates_ViewColumnsAsCSV, "InternationalSiteVisibilityUK");
            }

            if (listingTemplates_ViewColumnsAsCSV.Contains(intlSiteVisibilityAU_ColName))
            {
                listingTemplates_ViewColumnsAsCSV = SetSQLForIntlSiteVisibility(TableNamesEnum.ListingTemplates, listingTemplates_ViewColumnsAsCSV, "InternationalSiteVisibilityAU");
            }

            // Folder IDs and Folder Names, whose names contain spaces, become constant
            // empty-string columns; the result keeps these columns, but they always hold ''.
            if (listingTemplates_ViewColumnsAsCSV.Contains(folderIDs_ColName))
            {
                int folderIDsIndex = listingTemplates_ViewColumnsAsCSV.IndexOf(folderIDs_ColName);
                string first = listingTemplates_ViewColumnsAsCSV.Substring(0, folderIDsIndex);
                string second = listingTemplates_ViewColumnsAsCSV.Substring(folderIDsIndex + folderIDs_ColName.Length);
                string thirdTemp = "(SELECT '') AS [Folder IDs]";
                listingTemplates_ViewColumnsAsCSV = first + thirdTemp + second;
            }

            if (listingTemplates_ViewColumnsAsCSV.Contains(folderNames_ColName))
            {
                int folderNamesIndex = listingTemplates_ViewColumnsAsCSV.IndexOf(folderNames_ColName);
                string first = listingTemplates_ViewColumnsAsCSV.Substring(0, folderNamesIndex);
                string second = listingTemplates_ViewColumnsAsCSV.Substring(folderNamesIndex + folderNames_ColName.Length);
                string thirdTemp = "(SELECT '') AS [Folder Names]";
                listingTemplates_ViewColumnsAsCSV = first + thirdTemp + second;
            }

            // Joins Site and the theme ID as text; for example, Site 'US' and theme 15 give
            // 'US:15'. Under SQL Server's default CONCAT_NULL_YIELDS_NULL setting, a null in
            // either part makes the whole value null.
            if (listingTemplates_ViewColumnsAsCSV.Contains(siteIDAndListingDesignerThemeID_ColName))
            {
                int siteIDAndListingDesignerThemeID_ColIndex = listingTemplates_ViewColumnsAsCSV.IndexOf(siteIDAndListingDesignerThemeID_ColName);
                string first = listingTemplates_ViewColumnsAsCSV.Substring(0, siteIDAndListingDesignerThemeID_ColIndex);
                string second = listingTemplates_ViewColumnsAsCSV.Substring(siteIDAndListingDesignerThemeID_ColIndex + siteIDAndListingDesignerThemeID_ColName.Length);
                string third = "(SELECT (Site + ':' + CONVERT(NVARCHAR(100), ListingDesigner_ThemeID))) AS [SiteIDAndListingDesignerThemeID]";
                listingTemplates_ViewColumnsAsCSV = first + third + second;
            }

            // Same pattern, joining eBayUserID with the first store category ID, and below with
            // the second.
            if (listingTemplates_ViewColumnsAsCSV.Contains(eBayUserIDAndStorefront_StoreCategoryID_ColName))
            {
                int siteIDAndClientShippingPolicyName_ColIndex = listingTemplates_ViewColumnsAsCSV.IndexOf(eBayUserIDAndStorefront_StoreCategoryID_ColName);
                string first = listingTemplates_ViewColumnsAsCSV.Substring(0, siteIDAndClientShippingPolicyName_ColIndex);
                string second = listingTemplates_ViewColumnsAsCSV.Substring(siteIDAndClientShippingPolicyName_ColIndex + eBayUserIDAndStorefront_StoreCategoryID_ColName.Length);
                string third = "(SELECT (eBayUserID + ':' + CONVERT(NVARCHAR(100), Storefront_StoreCategoryID))) AS [eBayUserIDAndStorefront_StoreCategoryID]";
                listingTemplates_ViewColumnsAsCSV = first + third + second;
            }

            if (listingTemplates_ViewColumnsAsCSV.Contains(eBayUserIDAndStorefront_StoreCategory2ID_ColName))
            {
                int siteIDAndClientShippingPolicyName_ColIndex = listingTemplates_ViewColumnsAsCSV.IndexOf(eBayUserIDAndStorefront_StoreCategory2ID_ColName);
                string first = listingTemplates_ViewColumnsAsCSV.Substring(0, siteIDAndClientShippingPolicyName_ColIndex);
                string second = listingTemplates_ViewColumnsAsCSV.Substring(siteIDAndClientShippingPolicyName_ColIndex + eBayUserIDAndStorefront_StoreCategory2ID_ColName.Length);
                string third = "(SELECT (eBayUserID + ':' + CONVERT(NVARCHAR(100), Storefront_StoreCategory2ID))) AS [eBayUserIDAndStorefront_StoreCategory2ID]";
                listingTemplates_ViewColumnsAsCSV = first + third + second;
            }

            // Height, Length, Width, WeightMajor and WeightMinor each become a subquery on
            // Products for the row's p.ProductID. It returns the English value when
            // MeasurementSystem is 'English' and the metric value otherwise, including when
            // MeasurementSystem is null; for example, 'English' gives PackageHeight and anything
            // else gives MetricPackageHeight.
            if (listingTemplates_ViewColumnsAsCSV.Contains(productHeight_ColName))
            {
                int productHeight_ColIndex = listingTemplates_ViewColumnsAsCSV.IndexOf(productHeight_ColName);
                string first = listingTemplates_ViewColumnsAsCSV.Substring(0, productHeight_ColIndex);
                string second = listingTemplates_ViewColumnsAsCSV.Substring(productHeight_ColIndex + productHeight_ColName.Length);
                string third = "(SELECT (CASE WHEN MeasurementSystem = 'English' THEN PackageHeight ELSE MetricPackageHeight END) FROM Products WHERE ProductID = p.ProductID) AS [Height]";
                listingTemplates_ViewColumnsAsCSV = first + third + second;
            }

            if (listingTemplates_ViewColumnsAsCSV.Contains(productLength_ColName))
            {
                int productLength_ColIndex = listingTemplates_ViewColumnsAsCSV.IndexOf(productLength_ColName);
                string first = listingTemplates_ViewColumnsAsCSV.Substring(0, productLength_ColIndex);
                string second = listingTemplates_ViewColumnsAsCSV.Substring(productLength_ColIndex + productLength_ColName.Length);
                string third = "(SELECT (CASE WHEN MeasurementSystem = 'English' THEN PackageLength ELSE MetricPackageLength END) FROM Products WHERE ProductID = p.ProductID) AS [Length]";
                listingTemplates_ViewColumnsAsCSV = first + third + second;
            }

            if (listingTemplates_ViewColumnsAsCSV.Contains(productWidth_ColName))
            {
                int productWidth_ColIndex = listingTemplates_ViewColumnsAsCSV.IndexOf(productWidth_ColName);
                string first = listingTemplates_ViewColumnsAsCSV.Substring(0, productWidth_ColIndex);
                string second = listingTemplates_ViewColumnsAsCSV.Substring(productWidth_ColIndex + productWidth_ColName.Length);
                string third = "(SELECT (CASE WHEN MeasurementSystem = 'English' THEN PackageWidth ELSE MetricPackageWidth END) FROM Products WHERE ProductID = p.ProductID) AS [Width]";
                listingTemplates_ViewColumnsAsCSV = first + third + second;
            }

            if (listingTemplates_ViewColumnsAsCSV.Contains(productWeightMajor_ColName))
            {
                int productWeightMajor_ColIndex = listingTemplates_ViewColumnsAsCSV.IndexOf(productWeightMajor_ColName);
                string first = listingTemplates_ViewColumnsAsCSV.Substring(0, productWeightMajor_ColIndex);
                string second = listingTemplates_ViewColumnsAsCSV.Substring(productWeightMajor_ColIndex + productWeightMajor_ColName.Length);
                string third = "(SELECT (CASE WHEN MeasurementSystem = 'English' THEN WeightMajor ELSE MetricWeightMajor END) FROM Products WHERE ProductID = p.ProductID) AS [WeightMajor]";
                listingTemplates_ViewColumnsAsCSV = first + third + second;
            }

            if (listingTemplates_ViewColumnsAsCSV.Contains(productWeightMinor_ColName))
            {
                int productWeightMinor_ColIndex = listingTemplates_ViewColumnsAsCSV.IndexOf(productWeightMinor_ColName);
                string first = listingTemplates_ViewColumnsAsCSV.Substring(0, productWeightMinor_ColIndex);
                string second = listingTemplates_ViewColumnsAsCSV.Substring(productWeightMinor_ColIndex + productWeightMinor_ColName.Length);
                string third = "(SELECT (CASE WHEN MeasurementSystem = 'English' THEN WeightMinor ELSE MetricWeightMinor END) FROM Products WHERE ProductID = p.ProductID) AS [WeightMinor]";
                listingTemplates_ViewColumnsAsCSV = first + third + second;
            }

            // This rewrite must run before the Thumbnail one, because a search for the prefixed
            // ".Thumbnail" also matches the start of ".Thumbnail_From_LocalPath". Afterwards the
            // text reads "<prefix>.LocalPath AS Thumbnail_From_LocalPath", which no longer
            // contains the prefixed Thumbnail name. Both columns read the Pictures row joined
            // through the Sno 1 link.
            if (listingTemplates_ViewColumnsAsCSV.Contains(thumbnail_FromLocalPath_ColName))
            {
                int thumbnail_FromLocalPath_ColNameIndex = listingTemplates_ViewColumnsAsCSV.IndexOf(thumbnail_FromLocalPath_ColName);
                string first = listingTemplates_ViewColumnsAsCSV.Substring(0, thumbnail_FromLocalPath_ColNameIndex);
                string second = listingTemplates_ViewColumnsAsCSV.Substring(thumbnail_FromLocalPath_ColNameIndex + thumbnail_FromLocalPath_ColName.Length);
                string thirdTemp = ptTablePrefix + ".LocalPath AS Thumbnail_From_LocalPath";
                listingTemplates_ViewColumnsAsCSV = first + thirdTemp + second;
            }

            if (listingTemplates_ViewColumnsAsCSV.Contains(thumbnailColName))
            {
                //create this to replace the Thumbnail field
                int thumbnailColIndex = listingTemplates_ViewColumnsAsCSV.IndexOf(thumbnailColName);
                string first = listingTemplates_ViewColumnsAsCSV.Substring(0, thumbnailColIndex);
                string second = listingTemplates_ViewColumnsAsCSV.Substring(thumbnailColIndex + thumbnailColName.Length);
                string third = ptTablePrefix + ".UploadedPath AS Thumbnail";
                listingTemplates_ViewColumnsAsCSV = first + third + second;
            }

            // The loop counts down because the prefixed ".PictureLoc1" is also a prefix of
            // PictureLoc10 through PictureLoc12. Replacements are aliased as [PictureLocN] without
            // the table prefix, so later searches cannot hit them.
            for (int i = 12; i >= 1; i--)
            {
                //PictureLoc1 - PictureLoc12
                string pictLoc_ColName = ptTablePrefix + ".PictureLoc" + i;
                if (listingTemplates_ViewColumnsAsCSV.Contains(pictLoc_ColName))
                {
                    int pictLoc_ColNameIndex = listingTemplates_ViewColumnsAsCSV.IndexOf(pictLoc_ColName);
                    string first = listingTemplates_ViewColumnsAsCSV.Substring(0, pictLoc_ColNameIndex);
                    string second = listingTemplates_ViewColumnsAsCSV.Substring(pictLoc_ColNameIndex + pictLoc_ColName.Length);
                    // Each PictureLocN becomes a subquery returning the LocalPath of the product's
                    // picture at position N; a product with no picture at that position gives
                    // NULL.
                    string thirdTemp = "(SELECT pl.LocalPath FROM " + TableNamesEnum.Pictures + " pl INNER JOIN " + TableNamesEnum.ProductPictures + " ppl ON ppl.PictureID = pl.PictureID WHERE ppl.ProductID = " + pTablePrefix + ".ProductID AND ppl.Sno = " + i + ") AS [PictureLoc" + i + "]";
                    listingTemplates_ViewColumnsAsCSV = first + thirdTemp + second;
                }
            }

            //this has to be done like this because we cannot handle it in the same way that we are handling the other cases in this method
            //this should remain at the end of this method since the method call modifies the value of the listingTemplates_ViewColumnsAsCSV variable ASSUMING that the variable is NOT null
            int startMarkerIndex = 0;
            // Scans for custom-field markers from startMarkerIndex onward and replaces each marked
            // span, markers included, with a constant column. The loop ends as soon as a start
            // marker or its matching end marker is missing, leaving the rest of the text
            // unchanged.
            while (true)
            {
                startMarkerIndex = listingTemplates_ViewColumnsAsCSV.IndexOf(MainNonUIConstantsType.CUSTOM_FIELD_START_MARKER, startMarkerIndex);
                if (startMarkerIndex < 0)
                {
                    break;
                }

                int endCustomFieldMarkerIndex = listingTemplates_ViewColumnsAsCSV.IndexOf(MainNonUIConstantsType.CUSTOM_FIELD_END_MARKER, startMarkerIndex);
                if (endCustomFieldMarkerIndex < 0)
                {
                    break;
                }

                string first = listingTemplates_ViewColumnsAsCSV.Substring(0, startMarkerIndex);
                string second = listingTemplates_ViewColumnsAsCSV.Substring(endCustomFieldMarkerIndex + MainNonUIConstantsType.CUSTOM_FIELD_END_MARKER.Length);

                // The name is taken from one character past the start marker's position up to the
                // end marker. The part after the first '.' is the field name; for example,
                // "lt.Color" gives "Color". If there is no '.', IndexOf returns -1 and the whole
                // text is used.
                string customFieldColumnNameFromView = listingTemplates_ViewColumnsAsCSV.Substring(startMarkerIndex + 1, endCustomFieldMarkerIndex - startMarkerIndex - 1);
                int indexOfSeparator = customFieldColumnNameFromView.IndexOf(".");
                string customFieldName = customFieldColumnNameFromView.Substring(indexOfSeparator + 1);
                // The field name is mapped to its database column name, which becomes the alias of
                // an empty-string column quoted in single quotes.
                string customFieldDBColumnName = Main.ViewModel.BLManager.GetDBColumnNameForCustomFieldName(customFieldName);
                string third = "(SELECT '') AS '" + customFieldDBColumnName + "'";

                listingTemplates_ViewColumnsAsCSV = first + third + second;
                // The search resumes just past the inserted text, so a replacement is never
                // rescanned as if it held another marker.
                startMarkerIndex = (first + third).Length;
            }


            Dictionary<string, TableNamesEnum> profileNameToTableNameDic = new Dictionary<string, TableNamesEnum>();
            if (!listingTemplates_ViewColumnsAsCSV.Contains("*"))
            {
                foreach (string profileName in profileNameToTableNameDic.Keys)
                {
                    if (listingTemplates_ViewColumnsAsCSV.Contains(profileName))
                    {
                        listingTemplates_ViewColumnsAsCSV = InsertProfileNameField(profileNameToTableNameDic[profileName], profileName, listingTemplates_ViewColumnsAsCSV);

                    }

                }
                // With an explicit column list, containing no '*' anywhere, the template's
                // CFNamesAndValues column is appended at the end.
                listingTemplates_ViewColumnsAsCSV += "," + ltTablePrefix + ".CFNamesAndValues";
            }

            // The column list and the template FROM clause, which already ends in WHERE 1 = 1,
            // make up the complete query.
            string sql = "SELECT " + listingTemplates_ViewColumnsAsCSV + " " + GetListingTemplatesViewSQLFromClause();

            return sql;
        }
    }
}
