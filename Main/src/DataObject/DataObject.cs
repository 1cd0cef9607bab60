using eBayAPIManager.ebaySvc;
using Main.DataObject;
using Microsoft.VisualBasic;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
namespace Main.DataObject
{
    /// <summary>
    /// Base Class for storing listing information to be uploaded to a marketplace.
    /// </summary>
    public class BaseListingDataObject
    {
        
        /// <summary>
        /// Optional. Determines whether the listing should only saved to the database, without any call to eBay. Leave blank to allow call to eBay.
        /// </summary>
        public Nullable<bool> SaveOnly = new Nullable<bool>();
        
        /// <summary>
        /// For archived historical listings, the item number assigned by eBay. For live/new listings, DO NOT have a value for this.
        /// </summary>
        public string eBayItemID;
        
        /// <summary>
        /// Mandatory. Max 80 characters
        /// </summary>
        public string Title;
        
        /// <summary>
        /// Optional. Max 55 characters
        /// </summary>
        public string SubTitle;
        
        /// <summary>
        /// Text describing the condition. Leave blank if not available.
        /// </summary>
        public string ConditionDescription;
        
        // FORMATTING
        
        /// <summary>
        /// Optional. Set to 0 if no value known. Lot size in terms of quantity.
        /// </summary>
        public Nullable<int> LotSize;
        
        /// <summary>
        /// Optional. If Nothing, 'English' is default. Leave blank to use eBay Default unless you're setting an international listing.
        /// </summary>
        public Nullable<MeasurementSystemCodeType> MeasurementSystem;
        
        // Shipping
        
        /// <summary>
        /// - or cm - Dimensions of the largest item box or package to be shipped.
        /// </summary>
        public Nullable<decimal> PackageLength;
        
        /// <summary>
        /// - or cm
        /// </summary>
        public Nullable<decimal> PackageWidth;
        
        /// <summary>
        /// - or cm
        /// </summary>
        public Nullable<decimal> PackageHeight;
        
        /// <summary>
        /// - or kg
        /// </summary>
        public Nullable<decimal> WeightMajor;
        
        /// <summary>
        /// oz or g
        /// </summary>
        public Nullable<decimal> WeightMinor;
        
        /// <summary>
        /// Optional. If a working UPC can be sent here, it helps the listing's SEO and ease and accuracy of buyers finding your item.
        /// </summary>
        public string UPC;
        
        /// <summary>
        /// Optional. If a working ISBN can be sent here, it helps the listing's SEO and ease and accuracy of buyers finding your item.
        /// </summary>
        public string ISBN;
        
        /// <summary>
        /// Optional. If a working EAN can be sent here, it helps the listing's SEO and ease and accuracy of buyers finding your item.
        /// </summary>
        public string EAN;
        
        /// <summary>
        /// Optional. If available, listing brand.
        /// </summary>
        public string Brand;
        
        /// <summary>
        /// Optional. If available, manufacturer part number. Retailer documentation may call this simply "Part Number" or "Model Number"
        /// </summary>
        public string MPN;
        
        /// <summary>
        /// Optional. this is the eBay-distributor's SKU only. DO NOT send your own alphanumeric SKU here.
        /// </summary>
        public string SKU;
        
        /// <summary>
        /// Optional
        /// </summary>
        public string ASIN;
        
        /// <summary>
        /// Optional. The average cost-per-unit paid by the seller for these units. Does not have to be an exact cost, but should represent a close average of what was paid for these units.
        /// If not available, enter 0.
        /// </summary>
        public Nullable<decimal> AverageUnitCost;
        
        /// <summary>
        /// If the boxx is being consigned from a consignor (i.e. from a Consignors database table), send the consignor ID here.
        /// </summary>
        public Nullable<long> ConsignorID;
        
        /// <summary>
        /// If the boxx falls under a consignment program, send the consignment (consignor) policy ID so that any consignment-specific payout or
        /// discountating can take place.
        /// </summary>
        public Nullable<long> ConsignorPolicyID;
        
        /// <summary>
        /// If the listing is being generated from a Sample/Template in xlsm format, send the Ad Template ID here.
        /// </summary>
        public Nullable<long> AdTemplateID;
        
        public string StorageLocationBin;

        // EBAY DETAILS
        
        public string Description;
        
        /// <summary>
        /// If this listing has previously been listed on eBay and only being saved for listing reprice/relist/revise, then this filename is optional.
        /// </summary>
        public string DescriptionFileName;
        
        /// <summary>
        /// Optional. Default is USA.
        /// </summary>
        public Nullable<SiteCodeType> SiteID;
        
        /// <summary>
        /// Mandatory. A long value indicating the category ID that the listing should be listed in.
        /// </summary>
        public string PrimaryCategoryID;
        
        /// <summary>
        /// Optional. A long value indicating the category ID that the listing should be listed in if required.
        /// </summary>
        public string SecondaryCategoryID;
        
        /// <summary>
        /// Optional. If Nothing, defaults to auction
        /// </summary>
        public Nullable<ListingTypeCodeType> ListingType;
        
        /// <summary>
        /// E.g. GTC (good til cancel), D3 (3 days)
        /// </summary>
        public string ListingDuration;
        
        /// <summary>
        /// Mandatory for fixed price listings. The maximum quantity that can be available from the listing. This does not
        /// mean that the listing is that quantity available immediately, nor does it mean that multiple purchases can be made.
        /// </summary>
        public Nullable<int> AvailableQuantity;
        
        /// <summary>
        /// Mandatory. USD or CDN
        /// </summary>
        public Nullable<CurrencyCodeType> Currency;
        
        /// <summary>
        /// The price, either Starting Bid or Current price.
        /// </summary>
        public Nullable<double> Price;
        
        /// <summary>
        /// Optional. The price if someone wishes to purchase this outright.
        /// </summary>
        public Nullable<double> BINPrice;
        
        /// <summary>
        /// Optional. The price at which a bid might be successful.
        /// </summary>
        public Nullable<double> ReservePrice;
        
        /// <summary>
        /// If the bidder's bid meets this price, it will automatically be accepted for the condition of the boxx selected.
        /// </summary>
        public Nullable<double> BestOfferAutoAcceptAmount;
        
        /// <summary>
        /// If the bidder's bid is lower than this price, it'll be automatically declined for the condition of the boxx selected.
        /// </summary>
        public Nullable<double> BestOfferAutoDeclineAmount;
        
        /// <summary>
        /// Optional. Default is FALSE
        /// </summary>
        public Nullable<bool> BestOfferEnabled;
        
        /// <summary>
        /// Optional. Leave blank if unknown. Default is FALSE
        /// </summary>
        public Nullable<bool> PrivateListing;
        
        /// <summary>
        /// If the listing is of used condition, is the user trying to get the 'Seller Notice' tag of 'As Is'?Conditions information MUST be
        /// part of the description in this case.
        /// </summary>
        public string Condition;
        
        /// <summary>
        /// Default is none
        /// </summary>
        public Nullable<HitCounterCodeType> HitCounter;
        
        /// <summary>
        /// The store category ID if this listing's merchant wishes to assign this to a category within their store.
        /// </summary>
        public Nullable<long> StoreCategoryID;
        
        public Nullable<long> StoreCategoryID2;
        
        /// <summary>
        /// The eBay user ID to use when listing this item. Not mandatory to supply.
        /// </summary>
        public string eBayUserID;

        public Nullable<long> PaymentProfileID;

        public Nullable<long> ShippingProfileID;

        public Nullable<long> ReturnProfileID; 

        public Nullable<long> StorageLocationID;

        /// <summary>
        /// Stays null until AddCustomField runs, and AddCustomField is the only code shown that
        /// writes it.
        /// </summary>
        private string _cfNamesAndValues;

        /// <summary>
        /// Determines whether the stock should be counted (using custom variables/alpha web serivce) by name or via SKU.
        /// </summary>
        public Nullable<bool> TrackInventoryBySKU = new Nullable<bool>();
        
        /// <summary>
        /// Created here so GetPictures never returns null, even when no pictures were added.
        /// </summary>
        private List<PictureUploadData> _pictures = new List<PictureUploadData>();
        /// <summary>
        /// Created here so GetItemSpecifics never returns null. Keys use the default case-sensitive
        /// comparer.
        /// </summary>
        private Dictionary<string, List<string>> _itemSpecifics = new Dictionary<string, List<string>>();
        
        /// <summary>
        /// Used only for Historical Listing loading and updating flows. Should never be set in new listing flow.
        /// </summary>
        private List<string> _customFieldNames = new List<string>();

        public void AddPicture(string localPath)
        {
            // Blank or whitespace-only paths are ignored without an error. The same path added
            // twice gives two entries.
            if (string.IsNullOrWhiteSpace(localPath))
            {
                return;
            }
            // Only LocalPath is set here. PictureID stays 0 and the nullable fields stay null.
            PictureUploadData p = new PictureUploadData();
            p.LocalPath = localPath;

            _pictures.Add(p);
        }

        public void AddItemSpecific(string name, string valuesDelimitedByPipeCharacter)
        {
            // A blank name skips the whole entry without an error.
            if (string.IsNullOrWhiteSpace(name))
            {
                return;
            }
            // A blank value string skips the entry, so a name is never stored with nothing behind
            // it. The one exception is pipe-only input, shown above.
            if (string.IsNullOrWhiteSpace(valuesDelimitedByPipeCharacter))
            {
                return;
            }

            // Empty segments are dropped, so "Red||Blue|" gives two values, "Red" and "Blue".
            // Values are not trimmed, and a segment of spaces is kept. An input of only "|" passes
            // the blank check above but still ends up stored with an empty value list.
            string[] valsSplit = valuesDelimitedByPipeCharacter.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);

            List<string> l = new List<string>(valsSplit);
            // Dictionary.Add throws ArgumentException when the name is already present, so each
            // item specific name may be added only once per bundle. Names are matched exactly, so
            // "Color" and "Color " count as two different names.
            _itemSpecifics.Add(name, l);
        }

        public void AddCustomField(string name, string value)
        {
            // Custom fields build one string with a "name=value" pair on each line. For example,
            // adding ("A","1") and then ("B","2") gives "A=1", a newline, then "B=2". A name added
            // twice gets a second line, but it appears only once in the name list.
            if (!(string.IsNullOrWhiteSpace(_cfNamesAndValues)))
            {
                _cfNamesAndValues = _cfNamesAndValues + Environment.NewLine;
            }
            else
            {
                // The first pair starts from an empty string, so the stored text never begins with
                // a newline.
                _cfNamesAndValues = string.Empty;
            }
            _cfNamesAndValues = _cfNamesAndValues + name + "=" + value;
            // The name list stays free of duplicates even though the combined string can repeat a
            // name.
            if (!(_customFieldNames.Contains(name)))
            {
                _customFieldNames.Add(name);
            }
        }

        public List<PictureUploadData> GetPictures()
        {
            // Returns the live list, not a copy, so changes the caller makes show up in this
            // bundle.
            return _pictures;
        }

        public Dictionary<string, List<string>> GetItemSpecifics()
        {
            // Returns the live dictionary, so entries the caller adds skip the blank and duplicate
            // checks in AddItemSpecific.
            return _itemSpecifics;
        }

        /// <summary>
        /// Used only for Historical Listing loading and updating flows. Should never be set in new listing flow.
        /// </summary>
        public List<string> GetCustomFieldNames()
        {
            // Returns the live list. Its order follows the first time each name was added.
            return _customFieldNames;
        }

        /// <summary>
        /// Returns null until the first AddCustomField call.
        /// </summary>
        public string GetCFNamesAndValues()
        {
            return _cfNamesAndValues;
        }
    }

    /// <summary>
    /// One picture's data within a listing bundle. AddPicture fills in only LocalPath.
    /// </summary>
    public class PictureUploadData
    {
        public long PictureID { get; set; }

        public string LocalPath;
        public string UploadedPath;

        public string PictureSource;

        public Nullable<DateTime> UseByDate;
        
        public Nullable<DateTime> DateUploaded;
        
        public Nullable<DateTime> PictureLastModifiedOn;

        public Nullable<decimal> UploadTimeInSecs;

        public string UploadErrorMessage;
    }
}
