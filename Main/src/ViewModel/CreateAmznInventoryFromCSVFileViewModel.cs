/*
 * Imports an inventory file into the AmznInventory table for one seller and marketplace, matching
 * rows by SKU. ProcessCSV sets up the parser through the base class and handles the file row by
 * row. For each row, existing inventory is looked up by SKU; a new row is created when none
 * matches. The CSV values are then copied in and the table is passed to SaveChanges before the
 * next row is read.
 */
using Common;
using GenericParsing;
using Main.DatabaseManager;
using System;
using System.Data;

namespace Main.ViewModel
{
    public class CreateAmznInventoryFromCSVFileViewModel : CSVFileViewModel
    {
        #region Private Declarations
        /// <summary>
        /// Both values limit every SKU lookup and are written onto each newly created row.
        /// </summary>
        private string _sellerId;
        private string _marketplaceId;
        #endregion
        #region Constructor

        public CreateAmznInventoryFromCSVFileViewModel(BaseViewModel owner, string sellerId, string marketplaceId, string csvFilename)
            : base(owner)
        {
            this._sellerId = sellerId;
            this._marketplaceId = marketplaceId;
            CSVFilename = csvFilename;

            // The input is treated as tab-delimited, with double quotes as the text qualifier.
            TabDelimitedSelected = true;
            TextQualifier = '"';
        }
        #endregion

        #region Methods
        /// <summary>
        /// Each row is saved before the next is read. If an exception occurs, the loop stops,
        /// earlier rows have already gone through SaveChanges, and the exception text becomes an
        /// error Message.
        /// </summary>
        public void ProcessCSV()
        {
            using (GenericParser parser = new GenericParser())
            {
                try
                {
                    SetParserProperties(parser);

                    while (parser.Read())
                    {
                        CreateInventoryFromCurrentCSVRow(parser);
                    }
                }
                catch (Exception ex)
                {
                    Message = new ErrorMessageType(ex.Message);
                    return;
                }
            }
        }

        private void CreateInventoryFromCurrentCSVRow(GenericParser parser)
        {
            string errMsg = string.Empty;

            string sku = GetValue(parser, "sku");
            DataTable dtInventory = DbManager.GetAmznInventoryBySKU(_sellerId, _marketplaceId, sku);
            DataRow drInventory = null;

            bool isNewRecord = false;
            //sku is the key
            if (dtInventory.Rows.Count == 0)
            {
                drInventory = dtInventory.NewRow();
                isNewRecord = true;

                drInventory["SellerId"] = _sellerId;
                drInventory["MarketplaceId"] = _marketplaceId;
                drInventory[COL_NM_SKU] = sku;
            }
            else
            {
                drInventory = dtInventory.Rows[0];
            }

            UpdateInventoryData(drInventory, parser);

            // A new row joins the table only after its fields are filled, while an existing row is
            // edited in place; then the whole table is saved.
            if (isNewRecord)
            {
                dtInventory.Rows.Add(drInventory);
            }

            DbManager.SaveChanges(dtInventory, TableNamesEnum.AmznInventory.ToString(), null, null, "");
        }

        /// <summary>
        /// Copies ASIN, price, quantity, business price, quantity price type and up to five
        /// lower-bound/price tiers from the named CSV columns. All of these except ASIN and price
        /// type go through GetValueAsDecimal.
        /// </summary>
        private void UpdateInventoryData(DataRow drAmznListing, GenericParser parser)
        {
            string errprMessage = null;
            DbManager.SetFieldValue(drAmznListing, COL_NM_ASIN, GetValue(parser, "asin"));
            DbManager.SetFieldValue(drAmznListing, COL_NM_PRICE, GetValueAsDecimal(parser, "price", out errprMessage));
            DbManager.SetFieldValue(drAmznListing, COL_NM_QUANTITY, GetValueAsDecimal(parser, "quantity", out errprMessage));

            DbManager.SetFieldValue(drAmznListing, "BusinessPrice", GetValueAsDecimal(parser, "Business Price", out errprMessage));
            DbManager.SetFieldValue(drAmznListing, "QuantityPriceType", GetValue(parser, "Quantity Price Type"));
            DbManager.SetFieldValue(drAmznListing, "QuantityLowerBound1", GetValueAsDecimal(parser, "Quantity Lower Bound 1", out errprMessage));
            DbManager.SetFieldValue(drAmznListing, "QuantityPrice1", GetValueAsDecimal(parser, "Quantity Price 1", out errprMessage));
            DbManager.SetFieldValue(drAmznListing, "QuantityLowerBound2", GetValueAsDecimal(parser, "Quantity Lower Bound 2", out errprMessage));
            DbManager.SetFieldValue(drAmznListing, "QuantityPrice2", GetValueAsDecimal(parser, "Quantity Price 2", out errprMessage));
            DbManager.SetFieldValue(drAmznListing, "QuantityLowerBound3", GetValueAsDecimal(parser, "Quantity Lower Bound 3", out errprMessage));
            DbManager.SetFieldValue(drAmznListing, "QuantityPrice3", GetValueAsDecimal(parser, "Quantity Price 3", out errprMessage));

            DbManager.SetFieldValue(drAmznListing, "QuantityLowerBound4", GetValueAsDecimal(parser, "Quantity Lower Bound 4", out errprMessage));
            DbManager.SetFieldValue(drAmznListing, "QuantityPrice4", GetValueAsDecimal(parser, "Quantity Price 4", out errprMessage));
            DbManager.SetFieldValue(drAmznListing, "QuantityLowerBound5", GetValueAsDecimal(parser, "Quantity Lower Bound 5", out errprMessage));
            DbManager.SetFieldValue(drAmznListing, "QuantityPrice5", GetValueAsDecimal(parser, "Quantity Price 5", out errprMessage));
        }
        #endregion
    }
}
