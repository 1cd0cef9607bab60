/*
 * Imports a listings report into the AmznListing table for one seller and marketplace, matching
 * rows by the file's listing-id. ProcessCSV sets up the parser through the base class and reads
 * rows one at a time. For each row, any existing listing with that ID is looked up, or a new row
 * is created carrying the key values. The CSV fields are then copied into it and the table is
 * saved before the next row. Processing stops at the first exception, whose text is shown as an
 * error Message.
 */
using Common;
using GenericParsing;
using Main.DatabaseManager;
using System;
using System.Data;

namespace Main.ViewModel
{
    public class CreateAmznListingsFromCSVFileViewModel : CSVFileViewModel
    {
        #region Private Declarations
        /// <summary>
        /// These values limit every listing lookup and are stamped onto newly created rows.
        /// </summary>
        private string _sellerId;
        private string _marketplaceId;
        #endregion
        #region Constructor

        public CreateAmznListingsFromCSVFileViewModel(BaseViewModel owner, string sellerId, string marketplaceId, string csvFilename)
            : base(owner)
        {
            this._sellerId = sellerId;
            this._marketplaceId = marketplaceId;
            CSVFilename = csvFilename;

            // The input is read as tab-delimited, with double quotes as the text qualifier.
            TabDelimitedSelected = true;
            TextQualifier = '"';
        }
        #endregion

        #region Methods
        /// <summary>
        /// Rows before a failing one have already been passed to SaveChanges, so a failure partway
        /// through leaves the earlier rows written and the rest unread.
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
                        CreateListingFromCurrentCSVRow(parser);
                    }
                }
                catch (Exception ex)
                {
                    Message = new ErrorMessageType(ex.Message);
                    return;
                }
            }
        }

        private void CreateListingFromCurrentCSVRow(GenericParser parser)
        {
            string errMsg = string.Empty;

            // listing-id is the match key, so importing the same file twice updates the existing
            // rows rather than adding new ones.
            string amznListingId = GetValue(parser, "listing-id");
            DataTable dtAmznListings = DbManager.GetAmznListingById(_sellerId, _marketplaceId, amznListingId);
            DataRow drAmznListing = null;

            bool isNewRecord = false;
            //listingId is the key
            if (dtAmznListings.Rows.Count == 0)
            {
                // A new row starts with SellerId, MarketplaceId and ListingId. When several rows
                // match, only the first one is updated.
                drAmznListing = dtAmznListings.NewRow();
                isNewRecord = true;

                drAmznListing["SellerId"] = _sellerId;
                drAmznListing["MarketplaceId"] = _marketplaceId;
                drAmznListing["ListingId"] = amznListingId;
            }
            else
            {
                drAmznListing = dtAmznListings.Rows[0];
            }

            // A new row is added to the table only after all its fields are set, and an existing
            // row is changed in place before the table is saved.
            UpdateListingData(drAmznListing, parser);

            if (isNewRecord)
            {
                dtAmznListings.Rows.Add(drAmznListing);
            }

            DbManager.SaveChanges(dtAmznListings, TableNamesEnum.AmznListing.ToString(), null, null, "");
        }

        /// <summary>
        /// Maps the hyphenated CSV headers onto table columns. Price, quantity, zshop-shipping-fee,
        /// Business Price and the quantity tiers are converted to decimal, and open-date is
        /// converted to DateTime. Every other field, including pending-quantity, is stored as text.
        /// </summary>
        private void UpdateListingData(DataRow drAmznListing, GenericParser parser)
        {
            string errprMessage = null;
            DbManager.SetFieldValue(drAmznListing, "ItemName", GetValue(parser, "item-name"));
            DbManager.SetFieldValue(drAmznListing, "ItemDescription", GetValue(parser, "item-description"));
            DbManager.SetFieldValue(drAmznListing, "SellerSKU", GetValue(parser, "seller-sku"));
            DbManager.SetFieldValue(drAmznListing, COL_NM_PRICE, GetValueAsDecimal(parser, "price", out errprMessage));
            DbManager.SetFieldValue(drAmznListing, COL_NM_QUANTITY, GetValueAsDecimal(parser, "quantity", out errprMessage));
            DbManager.SetFieldValue(drAmznListing, "OpenDate", GetValueAsDateTime(parser, "open-date", out errprMessage));
            DbManager.SetFieldValue(drAmznListing, "ImageURL", GetValue(parser, "image-url"));
            DbManager.SetFieldValue(drAmznListing, "ItemIsMarketplace", GetValue(parser, "item-is-marketplace"));
            DbManager.SetFieldValue(drAmznListing, "ProductIdType", GetValue(parser, "product-id-type"));
            DbManager.SetFieldValue(drAmznListing, "ZShopShippingFee", GetValueAsDecimal(parser, "zshop-shipping-fee", out errprMessage));
            DbManager.SetFieldValue(drAmznListing, "ItemNote", GetValue(parser, "item-note"));
            DbManager.SetFieldValue(drAmznListing, "ItemCondition", GetValue(parser, "item-condition"));
            DbManager.SetFieldValue(drAmznListing, "ZShopCategory1", GetValue(parser, "zshop-category1"));
            DbManager.SetFieldValue(drAmznListing, "ZShopBrowsePath", GetValue(parser, "zshop-browse-path"));
            DbManager.SetFieldValue(drAmznListing, "ZShopStoreFrontFeature", GetValue(parser, "zshop-storefront-feature"));
            DbManager.SetFieldValue(drAmznListing, "ASIN1", GetValue(parser, "asin1"));
            DbManager.SetFieldValue(drAmznListing, "ASIN2", GetValue(parser, "asin2"));
            DbManager.SetFieldValue(drAmznListing, "ASIN3", GetValue(parser, "asin3"));
            DbManager.SetFieldValue(drAmznListing, "WillShipInternationally", GetValue(parser, "will-ship-internationally"));
            DbManager.SetFieldValue(drAmznListing, "ExpeditedShipping", GetValue(parser, "expedited-shipping"));
            DbManager.SetFieldValue(drAmznListing, "ZShopBoldface", GetValue(parser, "zshop-boldface"));
            DbManager.SetFieldValue(drAmznListing, "ProductId", GetValue(parser, "product-id"));
            DbManager.SetFieldValue(drAmznListing, "BidForFeaturedPlacement", GetValue(parser, "bid-for-featured-placement"));
            DbManager.SetFieldValue(drAmznListing, "AddDelete", GetValue(parser, "add-delete"));
            DbManager.SetFieldValue(drAmznListing, "PendingQuantity", GetValue(parser, "pending-quantity"));
            // The CSV header fulfillment-channel is written to the column named FulfilmentChannel.
            DbManager.SetFieldValue(drAmznListing, "FulfilmentChannel", GetValue(parser, "fulfillment-channel"));

            // The business price, quantity price type and five lower-bound/price tier pairs use
            // the same header and column names as the inventory import.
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
            DbManager.SetFieldValue(drAmznListing, "MerchantShippingGroup", GetValue(parser, "merchant-shipping-group"));
        }
        #endregion
    }
}
