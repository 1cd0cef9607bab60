/*
 * Abstract base for import view models that read delimited text files. It holds the user's choice
 * of file, encoding, delimiter, text qualifier and duplicate-SKU policy. It rebuilds a preview of
 * at most ten data rows on a background task when the file or encoding is set or a delimiter is
 * selected. Import code configures a GenericParser with SetParserProperties, then reads each
 * record through typed readers and field getters. These try alternative header spellings in a
 * fixed order and return conversion problems in an out message. Matching readers over DataRowView
 * apply the same rules to table rows, and further helpers turn fitment and variation XML into
 * listing rows and file listings into folders.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Xml;

using Common;
using Main.Helper;
using Main.DatabaseManager;
using Main.DataObject;

using GenericParsing;

namespace Main.ViewModel
{
    /*
     * This class implements the input file related functionality. It is meant
     * to be inherited by other classes which implement the actual import procedures
     * for the specific type of file. 
     * 
     * This class implements various utility methods to read the csv file and convert it to 
     * its .Net relevant equivalent data type.
     */
    public abstract class CSVFileViewModel : BaseViewModel
    {
        #region Constants
        /// <summary>
        /// A cell holding exactly this character is read as a deliberate blank. The string readers
        /// return an empty string for it, and the integer, long, decimal, double and boolean
        /// readers return null with no error message. The date readers do not test for it, so a
        /// tilde in a date column gives a conversion message.
        /// </summary>
        private const string TILDE = "~";
        /// <summary>
        /// Header names the import recognises. Many fields come in several spellings, such as a
        /// spaced and an unspaced form. The field getters further down pass these in a list, and
        /// only the first spelling that exists as a column in the file or table is read. Changing a
        /// value here changes which header text the import accepts.
        /// </summary>
        public const string COL_NM_TITLE = "Title";
        public const string COL_NM_SUB_TITLE = "Sub Title";
        public const string COL_NM_SUBTITLE = "SubTitle";
        public const string COL_NM_SUBTITLETEXT = "SubtitleText";
        public const string COL_NM_DESCRIPTION_TEMPLATE_ID = "Description Template ID";
        public const string COL_NM_DESCRIPTIONTEMPLATEID = "DescriptionTemplateID";
        public const string COL_NM_DESCRIPTION_TEMPLATE_TITLE = "Description Template Title";
        public const string COL_NM_DESCRIPTIONTEMPLATETITLE = "DescriptionTemplateTitle";
        public const string COL_NM_DESCRIPTION = "Description";
        public const string COL_NM_DESCRIPTION_FILE_NAME = "Description File Name";
        public const string COL_NM_DESCRIPTIONFILENAME = "DescriptionFileName";
        public const string COL_NM_CONDITION_DESCRIPTION = "Condition Description";
        public const string COL_NM_CONDITIONDESCRIPTION = "ConditionDescription";
        public const string COL_NM_NOTES = "Notes";
        public const string COL_NM_LOT_SIZE = "Lot Size";
        public const string COL_NM_LOTSIZE = "LotSize"; //Old DTS files
        public const string COL_NM_AVERAGE_UNIT_COST = "Average Unit Cost";
        public const string COL_NM_AVERAGEUNITCOST = "AverageUnitCost"; //Old DTS files
        public const string COL_NM_MEASUREMENT_SYSTEM = "Measurement System";
        public const string COL_NM_MEASUREMENTSYSTEM = "MeasurementSystem"; //Old DTS files
        public const string COL_NM_MEASUREMENTUNIT = "MeasurementUnit"; //Old DTS files
        public const string COL_NM_MEASUREMENT_UNIT = "Measurement Unit"; //Old DTS files
        public const string COL_NM_PACKAGE_LENGTH = "Package Length";
        public const string COL_NM_PACKAGELENGTH = "PackageLength"; //Old DTS files
        public const string COL_NM_PACKAGE_WIDTH = "Package Width";
        public const string COL_NM_PACKAGEWIDTH = "PackageWidth"; //Old DTS files
        public const string COL_NM_PACKAGE_HEIGHT = "Package Height";
        public const string COL_NM_PACKAGEHEIGHT = "PackageHeight"; //Old DTS files
        public const string COL_NM_PACKAGE_DEPTH = "Package Depth"; //Old DTS files
        public const string COL_NM_PACKAGEDEPTH = "PackageDepth"; //Old DTS files
        public const string COL_NM_WEIGHT_MAJOR = "Weight Major";
        public const string COL_NM_WEIGHTMAJOR = "WeightMajor"; //Old DTS files
        public const string COL_NM_WEIGHT_MINOR = "Weight Minor";
        public const string COL_NM_WEIGHTMINOR = "WeightMinor"; //Old DTS files
        public const string COL_NM_UPC = "UPC";
        public const string COL_NM_ISBN = "ISBN";
        public const string COL_NM_ISBN_13 = "ISBN_13";
        public const string COL_NM_EAN = "EAN";
        public const string COL_NM_ASIN = "ASIN";
        public const string COL_NM_MFG = "Mfg";
        public const string COL_NM_BRAND = "Brand";
        public const string COL_NM_C_COLON_BRAND = "C:Brand";
        public const string COL_NM_MPN = "MPN";
        public const string COL_NM_C_COLON_MPN = "C:MPN";
        public const string COL_NM_SKU = "SKU";
        public const string COL_NM_CUSTOM_LABEL = "Custom Label";
        public const string COL_NM_CUSTOMLABEL = "CustomLabel"; //Old DTS files
        public const string COL_NM_TRACK_INVENTORY = "Track Inventory";
        public const string COL_NM_TRACKINVENTORY = "TrackInventory"; //Old DTS files
        public const string COL_NM_TRACK_INVENTORY_BY_SKU = "Track Inventory By SKU";
        public const string COL_NM_TRACKINVENTORYBYSKU = "TrackInventoryBySKU"; //Old DTS files
        public const string COL_NM_QTY_IN_STOCK = "Qty In Stock";
        public const string COL_NM_QTYINSTOCK = "QtyInStock"; //Old DTS files
        public const string COL_NM_STORAGE_LOCATION_BIN = "Storage Location Bin";
        public const string COL_NM_STORAGELOCATIONBIN = "StorageLocationBin"; //Old DTS files
        public const string COL_NM_FOLDER_IDS = "Folder IDs";
        public const string COL_NM_FOLDER_NAMES = "Folder Names";
        public const string COL_NM_FOLDERNAMES = "FolderNames"; //Old DTS files
        public const string COL_NM_FOLDER_PATHS = "Folder Paths"; //not supported for import
        public const string COL_NM_FOLDER_NAME = "Folder Name"; //Old DTS files
        public const string COL_NM_FOLDERNAME = "FolderName"; //Old DTS files
        public const string COL_NM_PICTURE = "Picture";
        public const string COL_NM_PICTURE_BLANK = "Picture "; //Old DTS files
        public const string COL_NM_PICTURE_LOC = "Picture Loc"; //Old DTS files
        public const string COL_NM_PICTURE_URL = "Picture URL"; //not supported for import
        public const string COL_NM_PICTURE_NAME = "Picture Name"; //not supported for import
        public const string COL_NM_ITEM_DOT_EXPORTEDIMAGES = "Item.ExportedImages"; //Files exported from Auction Deputy Batch Lister
        public const string COL_NM_AVAILABLE_QUANTITY = "Available Quantity";
        public const string COL_NM_AVAILABLEQUANTITY = "AvailableQuantity"; //Old DTS files?
        public const string COL_NM_QUANTITY = "Quantity";
        public const string COL_NM_CONSIGNOR_ID = "Consignor ID";
        public const string COL_NM_CONSIGNORID = "ConsignorID"; //Old DTS files?
        public const string COL_NM_CONSIGNOR_NAME = "Consignor Name";
        public const string COL_NM_CONSIGNORNAME = "ConsignorName"; //Old DTS files
        public const string COL_NM_CONSIGNOR_POLICY_NAME = "Consignor Policy Name";
        public const string COL_NM_CONSIGNORPOLICYNAME = "ConsignorPolicyName"; //Old DTS files
        public const string COL_NM_LISTING_TYPE = "Listing Type";
        public const string COL_NM_LISTINGTYPE = "ListingType"; //Old DTS files
        public const string COL_NM_FORMAT = "Format"; //Old DTS files
        public const string COL_NM_DURATION = "Duration";
        public const string COL_NM_PRIMARY_CATEGORY_ID = "Primary Category ID";
        public const string COL_NM_PRIMARYCATEGORYID = "PrimaryCategoryID"; //Old DTS files
        public const string COL_NM_CATEGORY = "Category"; //Import only
        public const string COL_NM_CATEGORY_1 = "Category 1"; //Import only
        public const string COL_NM_PRIMARYCATEGORYNAME = "PrimaryCategoryName"; //Export only
        public const string COL_NM_SECONDARY_CATEGORY_ID = "Secondary Category ID";
        public const string COL_NM_SECONDARYCATEGORYID = "SecondaryCategoryID"; //Old DTS files
        public const string COL_NM_CATEGORY2 = "Category2"; //Import only
        public const string COL_NM_CATEGORY_2 = "Category 2"; //Import only
        public const string COL_NM_SECONDARYCATEGORYNAME = "SecondaryCategoryName"; //Export only
        public const string COL_NM_STORE_CATEGORY_ID = "Store Category ID";
        public const string COL_NM_STORECATEGORYID = "StoreCategoryID"; //Old DTS files
        public const string COL_NM_STORECATEGORY = "StoreCategory"; //Import only
        public const string COL_NM_STORE_CATEGORY = "Store Category"; //Import only
        public const string COL_NM_STORECATEGORY1NAME = "StoreCategory1Name"; //Export only
        public const string COL_NM_STORE_CATEGORY_ID2 = "Store Category ID2";
        public const string COL_NM_STORECATEGORYID2 = "StoreCategoryID2"; //Old DTS files
        public const string COL_NM_STORECATEGORY2 = "StoreCategory2"; //Import only
        public const string COL_NM_STORE_CATEGORY_2 = "Store Category 2"; //Import only
        public const string COL_NM_STORECATEGORY2NAME = "StoreCategory2Name"; //Export only
        public const string COL_NM_CURRENCY = "Currency";

        public const string COL_NM_PRICE = "Price";
        public const string COL_NM_STARTPRICE = "StartPrice"; //Old DTS files
        public const string COL_NM_STARTING_PRICE = "Starting Price"; //Input from auctiva.com file
        public const string COL_NM_BINPRICE = "BIN Price";
        public const string COL_NM_BUY_IT_NOW_PRICE = "Buy It Now Price";
        public const string COL_NM_BUYITNOWPRICE = "BuyItNowPrice"; //Old DTS files
        public const string COL_NM_RESERVEPRICE = "ReservePrice"; //Old DTS files
        public const string COL_NM_RESERVE_PRICE = "Reserve Price"; //Input from auctiva.com file
        public const string COL_NM_STORAGE_LOCATION_ID = "Storage Location ID";
        public const string COL_NM_STORAGELOCATIONID = "StorageLocationID"; //Old DTS files
        public const string COL_NM_ITEM_SPECIFICS = "Item Specifics";
        public const string COL_NM_ITEMSPECIFICS = "ItemSpecifics"; //Old DTS files
        public const string COL_NM_SELLERTAGS = "SellerTags";
        public const string COL_NM_FITMENTS = "Fitments";
        /// <summary>
        /// Prefix that marks an item-specific column. GenerateItemSpecificNames compares it without
        /// regard to letter case and strips it, so the header "IS:Color" yields the specific name
        /// "Color".
        /// </summary>
        public const string COL_NM_IS_COLON = "IS:";
        /// <summary>
        /// Prefix that marks a custom field column. GenerateCustomFields compares it without regard
        /// to letter case but keeps the whole header, so "cf:Size" is returned as "cf:Size" rather
        /// than "Size".
        /// </summary>
        public const string COL_NM_CF_COLON = "CF:";
        public const string COL_NM_VARIATIONS = "Variations";
        public const string COL_NM_VARIATION_PICTURE_SPECIFIC_NAME = "Variation Picture Specific Name";
        public const string COL_NM_VARIATIONPICTURESPECIFICNAME = "VariationPictureSpecificName"; //Old DTS files
        public const string COL_NM_VARIATION_ID = "Variation ID";
        public const string COL_NM_VARIATIONID = "VariationID"; //Old DTS files
        public const string COL_NM_VARIATION_SKU = "Variation SKU";
        public const string COL_NM_VARIATIONSKU = "VariationSKU"; //Old DTS files
        public const string COL_NM_VARIATION_PRICE = "Variation Price";
        public const string COL_NM_VARIATIONPRICE = "VariationPrice"; //Old DTS files
        public const string COL_NM_VARIATION_QUANTITY = "Variation Quantity";
        public const string COL_NM_VARIATIONQUANTITY = "VariationQuantity"; //Old DTS files
        public const string COL_NM_VARIATION_QUANTITY_SOLD = "Variation Quantity Sold"; //not supported for import
        public const string COL_NM_VARIATIONQUANTITYSOLD = "VariationQuantitySold"; //Old DTS files
        public const string COL_NM_VARIATION_SPECIFICS = "Variation Specifics";
        public const string COL_NM_VARIATIONSPECIFICS = "VariationSpecifics"; //Old DTS files
        public const string COL_NM_VARIATION_PICTURE_LOCS = "Variation Picture Locs";
        public const string COL_NM_VARIATION_PICTURE_URLS = "Variation Picture URLs"; //not supported for import
        public const string COL_NM_VARIATION_PICTURE_NAMES = "Variation Picture Name"; //not supported for import

        public const string COL_NM_EBAY_USER_ID = "eBay User ID";
        public const string COL_NM_EBAYUSERID = "eBayUserID";
        public const string COL_NM_SITE_ID = "Site ID";
        public const string COL_NM_SITEID = "SiteID"; //Old DTS files
        public const string COL_NM_SITE = "Site";
        public const string COL_NM_PAYMENT_PROFILE_NAME = "Payment Profile Name"; //Export only
        public const string COL_NM_PAYMENTPROFILENAME = "PaymentProfileName"; //Old DTS files
        public const string COL_NM_ITEM_PAYMENT_POLICYID = "ITEM_PAYMENT_POLICYID"; //undocumented Export/Import only
        public const string COL_NM_SHIPPING_PROFILE_NAME = "Shipping Profile Name"; //Export only
        public const string COL_NM_SHIPPINGPROFILENAME = "ShippingProfileName"; //Old DTS files
        public const string COL_NM_ITEM_SHIPPING_POLICYID = "ITEM_SHIPPING_POLICYID"; //undocumented Export/Import only
        public const string COL_NM_RETURN_PROFILE_NAME = "Return Profile Name"; //Export only
        public const string COL_NM_RETURNPROFILENAME = "ReturnProfileName"; //Old DTS files
        public const string COL_NM_RETURNPOLICY_PROFILE_NAME = "ReturnPolicy Profile Name"; //Input from auctiva.com file
        public const string COL_NM_RETURNPOLICYPROFILENAME = "ReturnPolicyProfileName"; //Input from auctiva.com file
        public const string COL_NM_ITEM_RETURN_POLICYID = "ITEM_RETURN_POLICYID"; //undocumented Export/Import only
        public const string COL_NM_ENABLE_BEST_OFFER = "Enable Best Offer";
        public const string COL_NM_ENABLEBESTOFFER = "EnableBestOffer"; //Old DTS files
        public const string COL_NM_BESTOFFERENABLED = "BestOfferEnabled"; //Input from auctiva.com file
        public const string COL_NM_BEST_OFFER_ENABLED = "Best Offer Enabled"; //Input from auctiva.com file
        public const string COL_NM_BEST_OFFER_AUTO_ACCEPT_AMOUNT = "Best Offer Auto Accept Amount";
        public const string COL_NM_BESTOFFERAUTOACCEPTAMOUNT = "BestOfferAutoAcceptAmount"; //Old DTS files
        public const string COL_NM_BEST_OFFER_AUTO_ACCEPT_PRICE = "Best Offer Auto Accept Price"; //Input from auctiva.com file
        public const string COL_NM_BESTOFFERAUTOACCEPTPRICE = "BestOfferAutoAcceptPrice"; //Input from auctiva.com file
        public const string COL_NM_LISTINGDETAILS_SLASH_BESTOFFERAUTOACCEPTPRICE = "ListingDetails/BestOfferAutoAcceptPrice";
        public const string COL_NM_BEST_OFFER_AUTO_DECLINE_AMOUNT = "Best Offer Auto Decline Amount";
        public const string COL_NM_BESTOFFERAUTODECLINEAMOUNT = "BestOfferAutoDeclineAmount"; //Old DTS files
        public const string COL_NM_MINIMUMBESTOFFERPRICE = "MinimumBestOfferPrice"; //Input from auctiva.com file
        public const string COL_NM_MINIMUM_BEST_OFFER_PRICE = "Minimum Best Offer Price"; //Input from auctiva.com file
        public const string COL_NM_LISTINGDETAILS_SLASH_MINIMUMBESTOFFERPRICE = "ListingDetails/MinimumBestOfferPrice";
        public const string COL_NM_CONDITION = "Condition";
        public const string COL_NM_CONDITION_DISPLAY_NAME = "Condition Display Name";
        public const string COL_NM_CONDITIONDISPLAYNAME = "ConditionDisplayName"; //Old DTS files
        public const string COL_NM_SAVE_ONLY = "Save Only"; //Import only
        public const string COL_NM_SCHEDULE_TIME = "ScheduleTime"; //Import only

        public const string COL_NM_EBAY_ID = "eBay ID";
        public const string COL_NM_EBAYID = "eBayID";//Old DTS files
        public const string COL_NM_BASE_PRICE = "Base Price";
        public const string COL_NM_BASEPRICE = "BasePrice";//Old DTS files
        public const string COL_NM_EXCHANGE_RATE = "Exchange Rate";
        public const string COL_NM_EXCHANGERATE = "ExchangeRate";//Old DTS files

        public const string COL_NM_USE_TAX_TABLE = "Use Tax Table";
        public const string COL_NM_USETAXTABLE = "UseTaxTable";//Old DTS files
        public const string COL_NM_DO_NOT_USE_TAX_TABLE = "Do Not Use Tax Table";
        public const string COL_NM_DONOTUSETAXTABLE = "DoNotUseTaxTable";//Old DTS files

        public const string COL_NM_PRIVATE_LISTING = "Private Listing";
        public const string COL_NM_PRIVATELISTING = "PrivateListing";//Old DTS files
        public const string COL_NM_PRIVATEAUCTION = "PrivateAuction";//Old DTS files
        public const string COL_NM_PRIVATE_AUCTION = "Private Auction";//Auction Deputy Batch Lister
        public const string COL_NM_VISITOR_COUNTER = "Visitor Counter";
        public const string COL_NM_VISITORCOUNTER = "VisitorCounter";//Old DTS files
        public const string COL_NM_COUNTER = "Counter";

        public const string COL_NM_HEIGHT = "Height";
        public const string COL_NM_LENGTH = "Length";
        public const string COL_NM_WIDTH = "Width";
        
        public const string COL_NM_INTL_SITE_VISIBILITY_NA = "InternationalSiteVisibilityNA"; //output only
        public const string COL_NM_INTL_SITE_VISIBILITY_UK = "InternationalSiteVisibilityUK"; //output only
        public const string COL_NM_INTL_SITE_VISIBILITY_AU = "InternationalSiteVisibilityAU"; //output only

        public const string COL_NM_CITY_NAME = "City name";
        public const string COL_NM_COUNTRY = "Country";
        public const string COL_NM_LOCATION_DASH_COUNTRY = "Location - Country";
        public const string COL_NM_LOCATION = "Location";
        public const string COL_NM_LOCATION_CITY_SLASH_STATE = "Location - City/State";
        public const string COL_NM_COUNTY = "County";

        public const string COL_NM_BUYERS_NAME = "Buyer's name";
        public const string COL_NM_PHONE = "Phone";

        public const string COL_NM_POSTAL_CODE = "Postal Code";
        public const string COL_NM_POSTALCODE = "PostalCode";
        public const string COL_NM_SHIPFROMZIPCODE = "ShipFromZipCode";
        public const string COL_NM_STATE_OR_PROVINCE = "State or Province";

        public const string COL_NM_STREET = "Street";
        public const string COL_NM_STREET1 = "Street 1";
        public const string COL_NM_STREET2 = "Street 2";

        public const string COL_NM_AUTOLIST = "AutoList";
        public const string COL_NM_AUTO_LIST = "Auto List";

        public const string COL_NM_RELIST_RULE_NAME = "Relist Rule Name";
        public const string COL_NM_RELISTRULENAME = "RelistRuleName";

        public const string COL_NM_GALLERY_TYPE = "Gallery Type";
        public const string COL_NM_GALLERYTYPE = "GalleryType"; //Old DTS files
        
        public const string COL_NM_AMZN_TITLE = "Amazon Title";
        public const string COL_NM_AMZN_BULLET1 = "Amazon Bullet1";
        public const string COL_NM_AMZN_BULLET2 = "Amazon Bullet2";
        public const string COL_NM_AMZN_BULLET3 = "Amazon Bullet3";
        public const string COL_NM_AMZN_BULLET4 = "Amazon Bullet4";
        public const string COL_NM_AMZN_BULLET5 = "Amazon Bullet5";
        public const string COL_NM_AMZN_PLATINUM1 = "Amazon Platinum1";
        public const string COL_NM_AMZN_PLATINUM2 = "Amazon Platinum2";
        public const string COL_NM_AMZN_PLATINUM3 = "Amazon Platinum3";
        public const string COL_NM_AMZN_PLATINUM4 = "Amazon Platinum4";
        public const string COL_NM_AMZN_PLATINUM5 = "Amazon Platinum5";
        public const string COL_NM_AMZN_KEYWORD1 = "Amazon Keyword1";
        public const string COL_NM_AMZN_KEYWORD2 = "Amazon Keyword2";
        public const string COL_NM_AMZN_KEYWORD3 = "Amazon Keyword3";
        public const string COL_NM_AMZN_KEYWORD4 = "Amazon Keyword4";
        public const string COL_NM_AMZN_KEYWORD5 = "Amazon Keyword5";
        public const string COL_NM_AMZN_GENERIC_KEYWORDS = "Amazon Generic Keywords";
        public const string COL_NM_AMZN_DESCRIPTION = "Amazon Description";

        public const string COL_NM_VATPERCENT = "VATPercent";
        public const string COL_NM_VAT_PERCENT = "VAT Percent";
        public const string COL_NM_VATPERCENTSYMBOL = "VAT%";
        public const string COL_NM_VAT_PERCENT_SYMBOL = "VAT %";

        public const string COL_NM_TL_ACTION = "Action(CC=Cp1252)";
        public const string COL_NM_TL_ITEMID = "ItemID";
        public const string COL_NM_TL_ITEM_ID = "Item ID";
        public const string COL_NM_TL_HITCOUNTER = "HitCounter";
        public const string COL_NM_TL_LISTINGDESIGNER_COLON_LAYOUTID = "ListingDesigner:LayoutID";
        public const string COL_NM_TL_LISTINGDESIGNER_COLON_THEMEID = "ListingDesigner:ThemeID";

        protected const string FILE_ROW_NUMBER = "File Row Number";
        protected const string MODE = "Mode";
        protected const string MESSAGE = "Message";
        protected const string LISTING_ID = "Listing ID";
        protected const string PRODUCT_ID = "Product ID";
        protected const string IS_VARIATIONS_LISTING = "Is Variations Listing?";
        protected const string EBAY_IDS = "eBay IDs";
        protected const string _DELETE_ = "_delete_";

        //Need the following so that we do not consider any of these as an Item Specific/custom field/variation
        public static string[] SYSTEM_COLUMN_NAMES = new string[] 
        {
            COL_NM_TITLE,
            COL_NM_SUB_TITLE,
            COL_NM_SUBTITLE,
            COL_NM_SUBTITLETEXT,
            COL_NM_DESCRIPTION_TEMPLATE_ID,
            COL_NM_DESCRIPTIONTEMPLATEID,
            COL_NM_DESCRIPTION_TEMPLATE_TITLE,
            COL_NM_DESCRIPTIONTEMPLATETITLE,
            COL_NM_DESCRIPTION,
            COL_NM_DESCRIPTION_FILE_NAME,
            COL_NM_DESCRIPTIONFILENAME,
            COL_NM_CONDITION_DESCRIPTION,
            COL_NM_CONDITIONDESCRIPTION,

            COL_NM_LOT_SIZE,
            COL_NM_LOTSIZE,
            COL_NM_AVERAGE_UNIT_COST,
            COL_NM_AVERAGEUNITCOST,
            COL_NM_MEASUREMENT_SYSTEM,
            COL_NM_MEASUREMENTSYSTEM,
            COL_NM_MEASUREMENTUNIT,
            COL_NM_MEASUREMENT_UNIT,
            COL_NM_PACKAGE_LENGTH,
            COL_NM_PACKAGELENGTH,
            COL_NM_PACKAGE_WIDTH,
            COL_NM_PACKAGEWIDTH,
            COL_NM_PACKAGE_HEIGHT,
            COL_NM_PACKAGEHEIGHT,
            COL_NM_PACKAGE_DEPTH,
            COL_NM_PACKAGEDEPTH,
            COL_NM_WEIGHT_MAJOR,
            COL_NM_WEIGHTMAJOR,
            COL_NM_WEIGHT_MINOR,
            COL_NM_WEIGHTMINOR,
            
            COL_NM_UPC,
            COL_NM_ISBN,
            COL_NM_ISBN_13,
            COL_NM_EAN,
            COL_NM_ASIN,
            COL_NM_MFG,
            COL_NM_BRAND,
            COL_NM_C_COLON_BRAND,
            COL_NM_MPN,
            COL_NM_C_COLON_MPN,
            
            COL_NM_SKU,
            COL_NM_CUSTOM_LABEL,
            COL_NM_CUSTOMLABEL,
            COL_NM_TRACK_INVENTORY,
            COL_NM_TRACKINVENTORY,
            COL_NM_TRACK_INVENTORY_BY_SKU,
            COL_NM_TRACKINVENTORYBYSKU,
            COL_NM_QTY_IN_STOCK,
            COL_NM_QTYINSTOCK,
            COL_NM_STORAGE_LOCATION_BIN,

            COL_NM_STORAGELOCATIONBIN,
            COL_NM_PICTURE,
            COL_NM_PICTURE_BLANK,
            COL_NM_PICTURE_LOC,
            COL_NM_ITEM_DOT_EXPORTEDIMAGES,

            COL_NM_AVAILABLE_QUANTITY,
            COL_NM_AVAILABLEQUANTITY,
            COL_NM_QUANTITY,
            COL_NM_CONSIGNORID,
            COL_NM_CONSIGNOR_ID,
            COL_NM_CONSIGNOR_NAME,
            COL_NM_CONSIGNORNAME,
            COL_NM_CONSIGNOR_POLICY_NAME,
            COL_NM_CONSIGNORPOLICYNAME,
            COL_NM_LISTING_TYPE,
            COL_NM_LISTINGTYPE,
            COL_NM_FORMAT,

            COL_NM_DURATION,
            COL_NM_PRIMARY_CATEGORY_ID,
            COL_NM_PRIMARYCATEGORYID,
            COL_NM_CATEGORY,
            COL_NM_CATEGORY_1,
            COL_NM_SECONDARY_CATEGORY_ID,
            COL_NM_SECONDARYCATEGORYID,
            COL_NM_CATEGORY2,
            COL_NM_CATEGORY_2,
            COL_NM_STORE_CATEGORY_ID,
            COL_NM_STORECATEGORYID,
            COL_NM_STORECATEGORY,
            COL_NM_STORE_CATEGORY,
            COL_NM_STORE_CATEGORY_ID2,
            COL_NM_STORECATEGORYID2,
            COL_NM_STORECATEGORY2,
            COL_NM_STORE_CATEGORY_2,

            COL_NM_CURRENCY,
            COL_NM_PRICE,
            COL_NM_STARTPRICE,
            COL_NM_STARTING_PRICE,
            COL_NM_BINPRICE,
            COL_NM_BUY_IT_NOW_PRICE,
            COL_NM_BUYITNOWPRICE,
            COL_NM_RESERVEPRICE,
            COL_NM_RESERVE_PRICE,
            COL_NM_STORAGE_LOCATION_ID,
            COL_NM_STORAGELOCATIONID,
            COL_NM_ITEM_SPECIFICS,
            COL_NM_ITEMSPECIFICS,
            COL_NM_SELLERTAGS,
            COL_NM_FITMENTS,

            COL_NM_IS_COLON,
            COL_NM_VARIATIONS,
            
            COL_NM_VARIATION_PICTURE_SPECIFIC_NAME,
            COL_NM_VARIATIONPICTURESPECIFICNAME,
            COL_NM_VARIATION_ID,
            COL_NM_VARIATIONID,
            COL_NM_VARIATION_PRICE,
            COL_NM_VARIATIONPRICE,
            COL_NM_VARIATION_QUANTITY,
            COL_NM_VARIATIONQUANTITY,
            COL_NM_VARIATION_QUANTITY_SOLD,
            COL_NM_VARIATIONQUANTITYSOLD,
            COL_NM_VARIATION_SKU,
            COL_NM_VARIATIONSKU,
            COL_NM_VARIATION_SPECIFICS,
            COL_NM_VARIATIONSPECIFICS,
            COL_NM_VARIATION_PICTURE_LOCS,
            COL_NM_VARIATION_PICTURE_URLS,
            COL_NM_VARIATION_PICTURE_NAMES,

            COL_NM_EBAY_USER_ID,
            COL_NM_EBAYUSERID,
            COL_NM_SITE_ID,
            COL_NM_SITEID,
            COL_NM_SITE,
            
            COL_NM_PAYMENT_PROFILE_NAME,
            COL_NM_PAYMENTPROFILENAME,
            COL_NM_ITEM_PAYMENT_POLICYID,
            COL_NM_SHIPPING_PROFILE_NAME,
            COL_NM_SHIPPINGPROFILENAME,
            COL_NM_ITEM_SHIPPING_POLICYID,
            COL_NM_RETURN_PROFILE_NAME,
            COL_NM_RETURNPROFILENAME,
            COL_NM_RETURNPOLICY_PROFILE_NAME,
            COL_NM_RETURNPOLICYPROFILENAME,
            COL_NM_ITEM_RETURN_POLICYID,
            COL_NM_ENABLE_BEST_OFFER,
            COL_NM_ENABLEBESTOFFER,
            COL_NM_BESTOFFERENABLED,
            COL_NM_BEST_OFFER_ENABLED,
            COL_NM_BEST_OFFER_AUTO_ACCEPT_AMOUNT,
            COL_NM_BESTOFFERAUTOACCEPTAMOUNT,
            COL_NM_BEST_OFFER_AUTO_ACCEPT_PRICE,
            COL_NM_BESTOFFERAUTOACCEPTPRICE,
            COL_NM_LISTINGDETAILS_SLASH_BESTOFFERAUTOACCEPTPRICE,

            COL_NM_BEST_OFFER_AUTO_DECLINE_AMOUNT,
            COL_NM_BESTOFFERAUTODECLINEAMOUNT,
            COL_NM_MINIMUMBESTOFFERPRICE,
            COL_NM_MINIMUM_BEST_OFFER_PRICE,
            COL_NM_LISTINGDETAILS_SLASH_MINIMUMBESTOFFERPRICE,
            COL_NM_CONDITION,
            COL_NM_CONDITION_DISPLAY_NAME,
            COL_NM_CONDITIONDISPLAYNAME,
            COL_NM_EBAY_ID,
            COL_NM_EBAYID,
            COL_NM_BASE_PRICE,
            COL_NM_BASEPRICE,
            COL_NM_SAVE_ONLY,
            COL_NM_SCHEDULE_TIME,
            COL_NM_USETAXTABLE,
            COL_NM_USE_TAX_TABLE,
            COL_NM_DONOTUSETAXTABLE,
            COL_NM_DO_NOT_USE_TAX_TABLE,
            COL_NM_PRIVATE_LISTING,
            COL_NM_PRIVATELISTING,
            COL_NM_PRIVATEAUCTION,
            COL_NM_PRIVATE_AUCTION,
            COL_NM_FOLDER_NAME,
            COL_NM_FOLDERNAME,
            COL_NM_FOLDER_NAMES,
            COL_NM_FOLDERNAMES,

            COL_NM_VISITOR_COUNTER,
            COL_NM_VISITORCOUNTER,
            COL_NM_COUNTER,

            COL_NM_CITY_NAME,
            COL_NM_COUNTRY,
            COL_NM_LOCATION_DASH_COUNTRY,
            COL_NM_LOCATION,
            COL_NM_LOCATION_CITY_SLASH_STATE,
            COL_NM_COUNTY,

            COL_NM_BUYERS_NAME,
            COL_NM_PHONE,

            COL_NM_POSTAL_CODE,
            COL_NM_POSTALCODE,
            COL_NM_SHIPFROMZIPCODE,
            COL_NM_STATE_OR_PROVINCE,

            COL_NM_STREET,
            COL_NM_STREET1,
            COL_NM_STREET2,

            COL_NM_AUTOLIST,
            COL_NM_AUTO_LIST,

            COL_NM_RELIST_RULE_NAME,
            COL_NM_RELISTRULENAME,

            COL_NM_GALLERY_TYPE,
            COL_NM_GALLERYTYPE,

            COL_NM_AMZN_TITLE,
            COL_NM_AMZN_BULLET1,
            COL_NM_AMZN_BULLET2,
            COL_NM_AMZN_BULLET3,
            COL_NM_AMZN_BULLET4,
            COL_NM_AMZN_BULLET5,
            COL_NM_AMZN_PLATINUM1,
            COL_NM_AMZN_PLATINUM2,
            COL_NM_AMZN_PLATINUM3,
            COL_NM_AMZN_PLATINUM4,
            COL_NM_AMZN_PLATINUM5,
            COL_NM_AMZN_KEYWORD1,
            COL_NM_AMZN_KEYWORD2,
            COL_NM_AMZN_KEYWORD3,
            COL_NM_AMZN_KEYWORD4,
            COL_NM_AMZN_KEYWORD5,
            COL_NM_AMZN_GENERIC_KEYWORDS,
            COL_NM_AMZN_DESCRIPTION,

            COL_NM_VATPERCENT,
            COL_NM_VAT_PERCENT,
            COL_NM_VATPERCENTSYMBOL,
            COL_NM_VAT_PERCENT_SYMBOL,

            COL_NM_TL_ACTION,
            COL_NM_TL_ITEMID,
            COL_NM_TL_ITEM_ID,
            COL_NM_TL_LISTINGDESIGNER_COLON_LAYOUTID,
            COL_NM_TL_LISTINGDESIGNER_COLON_THEMEID
        };
        #endregion

        #region Commands
        private RelayCommand _downloadSampleFileCommand;
        /// <summary>
        /// Builds the command on first read and returns the same cached instance on every later
        /// read, so all bindings share one command; executing it runs DownloadSampleFile.
        /// </summary>
        public RelayCommand DownloadSampleFileCommand
        {
            get
            {
                if (_downloadSampleFileCommand == null)
                    _downloadSampleFileCommand = new RelayCommand(param => this.DownloadSampleFile(), false);
                return _downloadSampleFileCommand;
            }
        }
        #endregion

        #region Generic Backing Fields
        /// <summary>
        /// _availableEncodings holds every encoding reported by Encoding.GetEncodings, sorted by
        /// display name in the constructor. _selectedEncoding is the encoding used to decode the
        /// file, both for the preview and for SetParserProperties.
        /// </summary>
        private EncodingInfo[] _availableEncodings;
        private EncodingInfo _selectedEncoding;

        /// <summary>
        /// _csvLayout is the preview table built by RefreshCSVLayoutInBG. It is null when no file
        /// name or encoding is set, while a new preview is being generated, and when reading fails
        /// before the first data row.
        /// </summary>
        private DataTable _csvLayout;
        private string _csvFilename;
        /// <summary>
        /// The three delimiter flags behave as one radio group. Their setters keep at most one of
        /// them true and store the matching character in _columnDelimiter.
        /// </summary>
        private bool _csvSelected;
        private bool _tabDelimitedSelected;
        private bool _semiColonDelimitedSelected;
        /// <summary>
        /// The ignore, update and create duplicate-SKU flags form a second radio group, kept
        /// exclusive by their setters. The constructor starts with create.
        /// </summary>
        private bool _ignoreDuplicateSKU;
        private bool _updateDuplicateSKU;
        private bool _createDuplicateSKU;
        /// <summary>
        /// Either null or a character; SetParserProperties hands it unchanged to
        /// parser.TextQualifier. Unlike the file, encoding and delimiter setters, changing it does
        /// not refresh the preview.
        /// </summary>
        private char? _textQualifier;

        /// <summary>
        /// File name appended to the template download address by DownloadSampleFile; this class
        /// reads it and never assigns it.
        /// </summary>
        protected string sampleFileName;
        /// <summary>
        /// One-character string set by the delimiter setters. While it is null or empty,
        /// SetParserProperties leaves the parser's own delimiter setting in place.
        /// </summary>
        protected string _columnDelimiter;
        /// <summary>
        /// dtSellerAccounts and sitesConfigured are loaded once in the constructor and never
        /// reloaded. GeteBayUserID, GetSiteID and IseBayUserIDValid all read these cached copies,
        /// so an account or site added after construction is not seen by this instance.
        /// </summary>
        protected DataTable dtSellerAccounts;
        protected string[] sitesConfigured;
        #endregion

        #region Generic Properties
        /// <summary>
        /// The setter is internal, so code outside this assembly can only read the list; the
        /// constructor is where it is filled here.
        /// </summary>
        public EncodingInfo[] AvailableEncodings
        {
            get
            {
                return _availableEncodings;
            }
            internal set
            {
                SetNotifyingProperty(() => this.AvailableEncodings, ref _availableEncodings, value);
            }
        }

        /// <summary>
        /// Changing the encoding starts a new background preview, because the same bytes can decode
        /// to different header names and cell values. A null selection makes the preview return
        /// empty. SetParserProperties falls back to ASCII for it.
        /// </summary>
        public EncodingInfo SelectedEncoding
        {
            get
            {
                return _selectedEncoding;
            }
            set
            {
                SetNotifyingProperty(() => this.SelectedEncoding, ref _selectedEncoding, value);
                RefreshCSVLayout();
            }
        }

        /// <summary>
        /// Only the preview refresh assigns this property. A non-null table also shows the preview,
        /// and that hides the results table. Assigning null leaves both visibility flags as they
        /// were.
        /// </summary>
        public DataTable CSVLayout
        {
            get
            {
                return _csvLayout;
            }
            private set
            {
                SetNotifyingProperty(() => this.CSVLayout, ref _csvLayout, value);
                if (value != null)
                    IsPreviewVisible = true;
            }
        }

        /// <summary>
        /// Every assignment, even of the same path, starts a background preview refresh, because
        /// RefreshCSVLayout is called after the notifying set whether or not the value changed. An
        /// empty or whitespace path just clears the preview.
        /// </summary>
        public string CSVFilename
        {
            get
            {
                return _csvFilename;
            }
            set
            {
                SetNotifyingProperty(() => this.CSVFilename, ref _csvFilename, value);
                RefreshCSVLayout();
            }
        }

        /// <summary>
        /// Selecting comma clears the tab and semicolon flags, sets the delimiter to a comma and
        /// refreshes the preview. Clearing the other flags assigns false, which does not recurse
        /// back here because those setters act only on true. Assigning false directly changes
        /// nothing else, so the previous delimiter stays in effect.
        /// </summary>
        public bool CSVSelected
        {
            get
            {
                return _csvSelected;
            }
            set
            {
                SetNotifyingProperty(() => this.CSVSelected, ref _csvSelected, value);
                if (value == true)
                {
                    this.TabDelimitedSelected = false;
                    this.SemiColonDelimitedSelected = false;
                    _columnDelimiter = ",";
                    RefreshCSVLayout();
                }
            }
        }

        /// <summary>
        /// Same pattern as CSVSelected with a tab character as the delimiter.
        /// </summary>
        public bool TabDelimitedSelected
        {
            get
            {
                return _tabDelimitedSelected;
            }
            set
            {
                SetNotifyingProperty(() => this.TabDelimitedSelected, ref _tabDelimitedSelected, value);
                if (value == true)
                {
                    this.CSVSelected = false;
                    this.SemiColonDelimitedSelected = false;
                    _columnDelimiter = "\t";
                    RefreshCSVLayout();
                }
            }
        }

        /// <summary>
        /// Same pattern as CSVSelected with a semicolon as the delimiter.
        /// </summary>
        public bool SemiColonDelimitedSelected
        {
            get
            {
                return _semiColonDelimitedSelected;
            }
            set
            {
                SetNotifyingProperty(() => this.SemiColonDelimitedSelected, ref _semiColonDelimitedSelected, value);
                if (value == true)
                {
                    this.CSVSelected = false;
                    this.TabDelimitedSelected = false;
                    _columnDelimiter = ";";
                    RefreshCSVLayout();
                }
            }
        }

        /// <summary>
        /// Ignore, update and create are mutually exclusive: setting any of them true clears the
        /// other two. Setting one false does not select another, so all three can end up false.
        /// </summary>
        public bool IgnoreDuplicateSKU
        {
            get
            {
                return _ignoreDuplicateSKU;
            }
            set
            {
                SetNotifyingProperty(() => this.IgnoreDuplicateSKU, ref _ignoreDuplicateSKU, value);
                if (value == true)
                {
                    this.UpdateDuplicateSKU = false;
                    this.CreateDuplicateSKU = false;
                }
            }
        }

        /// <summary>
        /// Same exclusive pattern as IgnoreDuplicateSKU, clearing the ignore and create flags.
        /// </summary>
        public bool UpdateDuplicateSKU
        {
            get
            {
                return _updateDuplicateSKU;
            }
            set
            {
                SetNotifyingProperty(() => this.UpdateDuplicateSKU, ref _updateDuplicateSKU, value);
                if (value == true)
                {
                    this.IgnoreDuplicateSKU = false;
                    this.CreateDuplicateSKU = false;
                }
            }
        }

        /// <summary>
        /// Same exclusive pattern, clearing ignore and update. The constructor sets this one first,
        /// so a new instance starts with create selected and the other two false.
        /// </summary>
        public bool CreateDuplicateSKU
        {
            get
            {
                return _createDuplicateSKU;
            }
            set
            {
                SetNotifyingProperty(() => this.CreateDuplicateSKU, ref _createDuplicateSKU, value);
                if (value == true)
                {
                    this.IgnoreDuplicateSKU = false;
                    this.UpdateDuplicateSKU = false;
                }
            }
        }

        public char? TextQualifier
        {
            get
            {
                return _textQualifier;
            }
            set
            {
                SetNotifyingProperty(() => this.TextQualifier, ref _textQualifier, value);
            }
        }
        /// <summary>
        /// The preview and the results table are shown one at a time. Showing either one hides the
        /// other, while hiding one leaves the other unchanged, so both can be hidden at once, as
        /// the constructor leaves them.
        /// </summary>
        private bool _isPreviewVisible;
        public bool IsPreviewVisible
        {
            get
            {
                return _isPreviewVisible;
            }
            private set
            {
                SetNotifyingProperty(() => this.IsPreviewVisible, ref _isPreviewVisible, value);
                if (value)
                {
                    IsResultsDataTableVisible = false;
                }
            }
        }

        private bool _isResultsDataTableVisible;
        public bool IsResultsDataTableVisible
        {
            get
            {
                return _isResultsDataTableVisible;
            }
            internal set
            {
                SetNotifyingProperty(() => this.IsResultsDataTableVisible, ref _isResultsDataTableVisible, value);
                if (value)
                {
                    IsPreviewVisible = false;
                }
            }
        }

        /// <summary>
        /// Any assignment through the property, null included, switches the view to the results
        /// table.
        /// </summary>
        private List<ImportErrorData> listOfImportErrors;
        public List<ImportErrorData> ListOfImportErrors
        {
            get
            {
                return listOfImportErrors;
            }
            internal set
            {
                SetNotifyingProperty(() => this.ListOfImportErrors, ref listOfImportErrors, value);
                IsResultsDataTableVisible = true;
            }
        }

        /// <summary>
        /// Assigning through ResultsDataTable shows the results table like ListOfImportErrors does.
        /// Writing the internal field directly skips both the change notification and that switch.
        /// </summary>
        internal DataView _resultsDataTable;
        public DataView ResultsDataTable
        {
            get
            {
                return _resultsDataTable;
            }
            internal set
            {
                SetNotifyingProperty(() => this.ResultsDataTable, ref _resultsDataTable, value);
                IsResultsDataTableVisible = true;
            }
        }

        protected Queue<ImportErrorData> QueueOfImportErrors = new Queue<ImportErrorData>();
        #endregion

        #region Constructors and Destructor
        /// <summary>
        /// Starts with create as the duplicate-SKU policy and caches seller accounts and configured
        /// sites. Then it loads and sorts the encodings, selects UTF-8 if an encoding with that
        /// display name exists, and hides both views.
        /// </summary>
        public CSVFileViewModel(BaseViewModel owner)
            : base(owner)
        {
            //Default to create duplicate 
            this.CreateDuplicateSKU = true;

            // Both lookups run once, with null connection and transaction arguments; the cached
            // results back the user-ID and site fallbacks and the user-ID check.
            dtSellerAccounts = DbManager.GetAllSellerAccounts(false, null, null);
            sitesConfigured = DbManager.GetSitesConfigured(false, null, null);

            AvailableEncodings = Encoding.GetEncodings();
            // items holds the display names in the same order as AvailableEncodings, so the keyed
            // Array.Sort below can reorder the encodings by their names.
            string[] items = new String[this.AvailableEncodings.Length];
            int i = 0;
            EncodingInfo defaulEncoding = null;
            foreach (EncodingInfo each in this.AvailableEncodings)
            {
                items[i++] = each.DisplayName;
                // This is an exact, case-sensitive match on the display name. If no encoding
                // carries this name, defaulEncoding stays null and the preview stays empty until
                // the user picks an encoding.
                if (each.DisplayName == "Unicode (UTF-8)")
                {
                    defaulEncoding = each;
                }
            }
            // Array.Sort with a keys array and an items array sorts both in place by the keys.
            // AvailableEncodings therefore keeps the same array, now in alphabetical order of
            // display name.
            Array.Sort<string, EncodingInfo>(items, this.AvailableEncodings);
            // Assigning the selection starts a preview refresh. It finds no file name yet, so it
            // only clears the preview and the message.
            SelectedEncoding = defaulEncoding;

            // Both views start hidden. The preview appears once a layout is built, and the results
            // view appears once results or errors are assigned.
            IsPreviewVisible = false;
            IsResultsDataTableVisible = false;
        }
        #endregion

        #region Command EventHandlers
        /// <summary>
        /// Builds the sample template address from the web root constant, a fixed folder and
        /// sampleFileName, and passes it to Process.Start. A null sampleFileName concatenates as
        /// empty, which leaves just the folder address. Any failure to start is swallowed, so the
        /// command gives no feedback when nothing opens.
        /// </summary>
        private void DownloadSampleFile()
        {
            try
            {
                Process.Start(MainNonUIConstantsType.WL_WEB_ROOT_ADDR + @"TemplateImportFiles/" + sampleFileName);
            }
            catch (Exception)
            {
                //Silent
            }
        }
        #endregion

        #region High level import utility methods
        /// <summary>
        /// Must be applied to a parser before its first Read. It points the parser at CSVFilename
        /// with the chosen encoding and fixes the parsing rules shared by the preview and any
        /// import that calls it. Every column lookup in this class goes by header name, so the
        /// header setting below is required for them.
        /// </summary>
        protected void SetParserProperties(GenericParser parser)
        {
            Encoding fileEncoding = null;
            if (SelectedEncoding != null)
            {
                fileEncoding = SelectedEncoding.GetEncoding();
            }
            // Falls back to ASCII when nothing is selected or the selection yields no encoding.
            // Bytes outside the ASCII range are then decoded as question marks.
            if (fileEncoding == null)
            {
                fileEncoding = Encoding.ASCII;
            }
            parser.SetDataSource(CSVFilename, fileEncoding);
            // Only the first character is used; the delimiter setters always store exactly one.
            // With no delimiter chosen the parser keeps its own setting.
            if (!string.IsNullOrEmpty(_columnDelimiter))
            {
                parser.ColumnDelimiter = _columnDelimiter.ToCharArray()[0];
            }
            // The first row supplies the names used by GetColumnIndex, GetColumnName and the name
            // indexer, so every reader in this class depends on it.
            parser.FirstRowHasHeader = true;
            // 8 * 1024 * 1024 = 8,388,608, the buffer limit given to the parser.
            parser.MaxBufferSize = 8 * 1024 * 1024;//8MB
            parser.TextQualifier = TextQualifier;
            // The header row fixes the number of columns expected in the rows that follow.
            parser.FirstRowSetsExpectedColumnCount = true;
            // Asks the parser to return each value without surrounding whitespace.
            parser.TrimResults = true;
        }

        /// <summary>
        /// Every DataRowView reader calls this first to skip names the table lacks. Because of
        /// that, a missing column reads as empty or null instead of throwing from the row indexer.
        /// </summary>
        protected bool HasColumn(DataTable dt, string columnName)
        {
            return dt.Columns.Contains(columnName);
        }

        /// <summary>
        /// Scans the header once and collects columns whose name starts with the CF: prefix in any
        /// letter case and has a non-blank remainder. The full header text, prefix included, is
        /// added, so each entry can be passed straight back to the parser's name indexer. For
        /// example, "CF:Color" is kept as "CF:Color", while "CF:" and "CF:   " are skipped. The set
        /// drops repeated names.
        /// </summary>
        protected HashSet<string> GenerateCustomFields(GenericParser parser, System.Data.Common.DbConnection dbConnection,
            System.Data.Common.DbTransaction dbTransaction)
        {
            HashSet<string> customFieldNames = new HashSet<string>();
            for (int i = 0; i < parser.ColumnCount; i++)
            {
                string columnName = parser.GetColumnName(i);
                if (string.IsNullOrWhiteSpace(columnName))
                {
                    continue;
                }
                if (columnName.ToLower().StartsWith(COL_NM_CF_COLON.ToLower()))
                {
                    string customFieldName = columnName.Substring(COL_NM_CF_COLON.Length).Trim();
                    if (string.IsNullOrWhiteSpace(customFieldName))
                    {
                        continue;
                    }
                    customFieldNames.Add(parser.GetColumnName(i));
                }
            }
            return customFieldNames;
        }

        /// <summary>
        /// Collects item-specific names from headers that start with IS: in any letter case,
        /// keeping the text after the three-character prefix untrimmed. So "IS:Color" gives "Color"
        /// and "is: Size" gives " Size". A blank header is skipped before the prefix test, and a
        /// header that is exactly the prefix is skipped by the length test.
        /// </summary>
        protected HashSet<string> GenerateItemSpecificNames(GenericParser parser)
        {
            HashSet<string> itemSpecificNames = new HashSet<string>();
            for (int i = 0; i < parser.ColumnCount; i++)
            {
                string columnName = parser.GetColumnName(i);
                if (string.IsNullOrWhiteSpace(columnName))
                {
                    continue;
                }
                if (columnName.ToLower().StartsWith(COL_NM_IS_COLON.ToLower()))
                {
                    if (COL_NM_IS_COLON.Length < columnName.Length)
                    {
                        itemSpecificNames.Add(parser.GetColumnName(i).Substring(COL_NM_IS_COLON.Length));
                    }
                }
            }
            return itemSpecificNames;
        }

        /// <summary>
        /// Decides whether a header is one of the fixed fields, as opposed to an item specific,
        /// custom field or variation column. The list comparison ignores case and culture, so
        /// "TITLE" counts as Title.
        /// </summary>
        protected bool IsSystemDefinedColumn(string columnName)
        {
            bool result = false;
            for (int i = 0; i < SYSTEM_COLUMN_NAMES.Length; i++)
            {
                if (SYSTEM_COLUMN_NAMES[i].Equals(columnName, StringComparison.InvariantCultureIgnoreCase))
                {
                    result = true;
                    break;
                }
            }
            if (!result)
            {
                // Numbered picture headers are not in the list, so slots 1 to 12 are matched here
                // in both forms, such as "Picture 3" and "Picture3". This comparison is ordinal
                // and case-sensitive, so "picture3" is not treated as a system column.
                for (int i = 1; i <= 12; i++)
                {
                    if (columnName.Equals(COL_NM_PICTURE_BLANK + i) || columnName.Equals(COL_NM_PICTURE + i))
                    {
                        result = true;
                        break;
                    }
                }
            }
            return result;
        }
        #endregion

        #region Low level import utility methods
        /// <summary>
        /// Reads one named column of the current record. An absent column, a blank cell and a lone
        /// tilde all become the empty string, and anything else is trimmed. Callers cannot tell a
        /// missing column from an empty cell here; the typed readers with an out message are the
        /// ones that report bad input.
        /// </summary>
        protected string GetValue(GenericParser parser, string columnName)
        {
            if (parser.GetColumnIndex(columnName) == -1)
                return string.Empty;

            string val = parser[columnName];
            if (string.IsNullOrWhiteSpace(val))
                return string.Empty;

            //Supporting ~ to be a tilde to enable entry of an empty string for a column value
            if (val == TILDE)
                val = string.Empty;
            return val.Trim();
        }

        //This function reluctant fells to accomodate backward compatibility
        protected string GetValue(GenericParser parser, List<string> columnNames)
        {
            // Alias lookup: the names are tried in list order, and only the first one that exists
            // as a column is read. The loop then stops even if that cell is blank, so a later
            // spelling is never consulted once an earlier one is present. For example, a file
            // holding only SubTitle and SubtitleText reads SubTitle. A null list or no matching
            // column gives the empty string.
            if (columnNames == null)
                return string.Empty;

            string val = string.Empty;
            foreach (string each in columnNames)
            {
                if (parser.GetColumnIndex(each) == -1)
                    continue;

                val = parser[each];
                if (!string.IsNullOrWhiteSpace(val))
                {
                    val = val.Trim();
                    //Supporting ~ to be a tilde to enable entry of an empty string for a column value

                    if (val == TILDE)
                        val = string.Empty;
                }
                break;
            }
            return val;
        }

        /// <summary>
        /// Same rules as the parser version, but the value comes from a DataRowView. The cell is
        /// taken with an as string cast, so a column holding another type or DBNull reads as empty
        /// rather than being converted.
        /// </summary>
        protected string GetValue(DataRowView dr, string columnName)
        {
            if (!HasColumn(dr.Row.Table, columnName))
                return string.Empty;

            string val = dr[columnName] as string;
            if (string.IsNullOrWhiteSpace(val))
                return string.Empty;

            //Supporting ~ to be a tilde to enable entry of an empty string for a column value
            if (val == TILDE)
                val = string.Empty;
            return val.Trim();
        }

        //This function reluctant fells to accomodate backward compatibility
        protected string GetValue(DataRowView dr, List<string> columnNames)
        {
            // Same first-present-column rule as the parser alias reader, with HasColumn deciding
            // whether a spelling is present.
            if (columnNames == null)
                return string.Empty;

            string val = string.Empty;
            foreach (string each in columnNames)
            {
                if (!HasColumn(dr.Row.Table, each))
                    continue;

                val = dr[each] as string;
                if (!string.IsNullOrWhiteSpace(val))
                {
                    val = val.Trim();
                    //Supporting ~ to be a tilde to enable entry of an empty string for a column value

                    if (val == TILDE)
                        val = string.Empty;
                }
                break;
            }
            return val;
        }

        /// <summary>
        /// Returns null with no message when the column is absent or the cell is blank or a tilde.
        /// Otherwise the trimmed text goes through Convert.ToInt32 with the current culture. A
        /// format or range failure becomes a message prefixed with the column name, and the result
        /// is null. For example, "abc" or "3000000000" (above 2,147,483,647) in Lot Size gives "Lot
        /// Size: " followed by the exception text.
        /// </summary>
        protected int? GetValueAsInt(GenericParser parser, string columnName, out string errorMessage)
        {
            errorMessage = null;
            if (parser.GetColumnIndex(columnName) == -1)
                return null;

            try
            {
                string val = parser[columnName];
                if (string.IsNullOrWhiteSpace(val) || val == TILDE)
                {
                    return null;
                }
                else
                {
                    return Convert.ToInt32(val.Trim());
                }
            }
            catch (Exception ex)
            {
                errorMessage = columnName + ": " + ex.Message;
                return null;
            }
        }

        //This function reluctant fells to accomodate backward compatibility
        protected int? GetValueAsInt(GenericParser parser, List<string> columnNames, out string errorMessage)
        {
            // The first alias present decides the result. A blank or tilde cell gives null with no
            // message, and a bad value gives null with a message naming that alias. Later aliases
            // are not tried in either case.
            errorMessage = null;
            if (columnNames == null)
                return null;

            int? result = null;
            foreach (string each in columnNames)
            {
                if (parser.GetColumnIndex(each) == -1)
                    continue;

                try
                {
                    string val = parser[each];
                    if (!string.IsNullOrWhiteSpace(val) && val != TILDE)
                    {
                        result = Convert.ToInt32(val.Trim());
                    }
                }
                catch (Exception ex)
                {
                    errorMessage = each + ": " + ex.Message;
                }
                break;
            }
            return result;
        }

        /// <summary>
        /// DataRowView form of the single-column integer reader. A cell that is not a string reads
        /// as null through the as cast, with no message.
        /// </summary>
        protected int? GetValueAsInt(DataRowView dr, string columnName, out string errorMessage)
        {
            errorMessage = null;
            if (!HasColumn(dr.Row.Table, columnName))
                return null;

            try
            {
                string val = dr[columnName] as string;
                if (string.IsNullOrWhiteSpace(val) || val == TILDE)
                {
                    return null;
                }
                else
                {
                    return Convert.ToInt32(val.Trim());
                }
            }
            catch (Exception ex)
            {
                errorMessage = columnName + ": " + ex.Message;
                return null;
            }
        }

        //This function reluctant fells to accomodate backward compatibility
        protected int? GetValueAsInt(DataRowView dr, List<string> columnNames, out string errorMessage)
        {
            // DataRowView alias form with the same first-present-column rule and the same message
            // format as the parser alias reader.
            errorMessage = null;
            if (columnNames == null)
                return null;

            int? result = null;
            foreach (string each in columnNames)
            {
                if (!HasColumn(dr.Row.Table, each))
                    continue;

                try
                {
                    string val = dr[each] as string;
                    if (!string.IsNullOrWhiteSpace(val) && val != TILDE)
                    {
                        result = Convert.ToInt32(val.Trim());
                    }
                }
                catch (Exception ex)
                {
                    errorMessage = each + ": " + ex.Message;
                }
                break;
            }
            return result;
        }

        /// <summary>
        /// Same contract as the integer reader, but through Convert.ToInt64, so values up to
        /// 9,223,372,036,854,775,807 fit. The template, consignor, category, storage and policy ID
        /// getters use it.
        /// </summary>
        protected long? GetValueAsLong(GenericParser parser, string columnName, out string errorMessage)
        {
            errorMessage = null;
            if (parser.GetColumnIndex(columnName) == -1)
                return null;

            try
            {
                string val = parser[columnName];
                if (string.IsNullOrWhiteSpace(val) || val == TILDE)
                {
                    return null;
                }
                else
                {
                    return Convert.ToInt64(val.Trim());
                }
            }
            catch (Exception ex)
            {
                errorMessage = columnName + ": " + ex.Message;
                return null;
            }
        }

        //This function reluctant fells to accomodate backward compatibility
        protected long? GetValueAsLong(GenericParser parser, List<string> columnNames, out string errorMessage)
        {
            // Alias form of the long reader: the first present spelling is parsed, and a failure
            // names that spelling in the message.
            errorMessage = null;
            if (columnNames == null)
                return null;

            long? result = null;
            foreach (string each in columnNames)
            {
                if (parser.GetColumnIndex(each) == -1)
                    continue;

                try
                {
                    string val = parser[each];
                    if (!string.IsNullOrWhiteSpace(val) && val != TILDE)
                    {
                        result = Convert.ToInt64(val.Trim());
                    }
                }
                catch (Exception ex)
                {
                    errorMessage = each + ": " + ex.Message;
                }
                break;
            }
            return result;
        }

        /// <summary>
        /// DataRowView form of the single-column long reader; non-string cells read as null.
        /// </summary>
        protected long? GetValueAsLong(DataRowView dr, string columnName, out string errorMessage)
        {
            errorMessage = null;
            if (!HasColumn(dr.Row.Table, columnName))
                return null;

            try
            {
                string val = dr[columnName] as string;
                if (string.IsNullOrWhiteSpace(val) || val == TILDE)
                {
                    return null;
                }
                else
                {
                    return Convert.ToInt64(val.Trim());
                }
            }
            catch (Exception ex)
            {
                errorMessage = columnName + ": " + ex.Message;
                return null;
            }
        }

        //This function reluctant fells to accomodate backward compatibility
        protected long? GetValueAsLong(DataRowView dr, List<string> columnNames, out string errorMessage)
        {
            // DataRowView alias form of the long reader with the same first-present rule.
            errorMessage = null;
            if (columnNames == null)
                return null;

            long? result = null;
            foreach (string each in columnNames)
            {
                if (!HasColumn(dr.Row.Table, each))
                    continue;

                try
                {
                    string val = dr[each] as string;
                    if (!string.IsNullOrWhiteSpace(val) && val != TILDE)
                    {
                        result = Convert.ToInt64(val.Trim());
                    }
                }
                catch (Exception ex)
                {
                    errorMessage = each + ": " + ex.Message;
                }
                break;
            }
            return result;
        }

        /// <summary>
        /// Convert.ToDecimal uses the current culture and accepts group separators, so under en-US
        /// "12.50" reads as 12.50 but "12,50" reads as 1250. Files must use the machine's number
        /// format.
        /// </summary>
        protected decimal? GetValueAsDecimal(GenericParser parser, string columnName, out string errorMessage)
        {
            errorMessage = null;
            if (parser.GetColumnIndex(columnName) == -1)
                return null;

            try
            {
                string val = parser[columnName];
                if (string.IsNullOrWhiteSpace(val) || val == TILDE)
                {
                    return null;
                }
                else
                {
                    return Convert.ToDecimal(val.Trim());
                }
            }
            catch (Exception ex)
            {
                errorMessage = columnName + ": " + ex.Message;
                return null;
            }
        }

        //This function reluctant fells to accomodate backward compatibility
        protected decimal? GetValueAsDecimal(GenericParser parser, List<string> columnNames, out string errorMessage)
        {
            // Alias form of the decimal reader, used for costs, package sizes, weights, base
            // price, exchange rate and VAT.
            errorMessage = null;
            if (columnNames == null)
                return null;

            decimal? result = null;
            foreach (string each in columnNames)
            {
                if (parser.GetColumnIndex(each) == -1)
                    continue;

                try
                {
                    string val = parser[each];
                    if (!string.IsNullOrWhiteSpace(val) && val != TILDE)
                    {
                        result = Convert.ToDecimal(val.Trim());
                    }
                }
                catch (Exception ex)
                {
                    errorMessage = each + ": " + ex.Message;
                }
                break;
            }
            return result;
        }

        /// <summary>
        /// DataRowView form of the single-column decimal reader; non-string cells read as null.
        /// </summary>
        protected decimal? GetValueAsDecimal(DataRowView dr, string columnName, out string errorMessage)
        {
            errorMessage = null;
            if (!HasColumn(dr.Row.Table, columnName))
                return null;

            try
            {
                string val = dr[columnName] as string;
                if (string.IsNullOrWhiteSpace(val) || val == TILDE)
                {
                    return null;
                }
                else
                {
                    return Convert.ToDecimal(val.Trim());
                }
            }
            catch (Exception ex)
            {
                errorMessage = columnName + ": " + ex.Message;
                return null;
            }
        }

        //This function reluctant fells to accomodate backward compatibility
        protected decimal? GetValueAsDecimal(DataRowView dr, List<string> columnNames, out string errorMessage)
        {
            // DataRowView alias form of the decimal reader.
            errorMessage = null;
            if (columnNames == null)
                return null;

            decimal? result = null;
            foreach (string each in columnNames)
            {
                if (!HasColumn(dr.Row.Table, each))
                    continue;

                try
                {
                    string val = dr[each] as string;
                    if (!string.IsNullOrWhiteSpace(val) && val != TILDE)
                    {
                        result = Convert.ToDecimal(val.Trim());
                    }
                }
                catch (Exception ex)
                {
                    errorMessage = each + ": " + ex.Message;
                }
                break;
            }
            return result;
        }

        protected double? GetValueAsDouble(GenericParser parser, string columnName, out string errorMessage)
        {
            errorMessage = null;
            if (parser.GetColumnIndex(columnName) == -1)
                return null;

            try
            {
                string val = parser[columnName];
                if (string.IsNullOrWhiteSpace(val) || val == TILDE)
                {
                    return null;
                }
                else
                {
                    return Convert.ToDouble(val.Trim());
                }
            }
            catch (Exception ex)
            {
                errorMessage = columnName + ": " + ex.Message;
                return null;
            }
        }

        //This function reluctant fells to accomodate backward compatibility
        protected double? GetValueAsDouble(GenericParser parser, List<string> columnNames, out string errorMessage)
        {
            // Alias form of the double reader: the first present spelling is parsed, and a failure
            // names it in the message.
            errorMessage = null;
            if (columnNames == null)
                return null;

            double? result = null;
            foreach (string each in columnNames)
            {
                if (parser.GetColumnIndex(each) == -1)
                    continue;

                try
                {
                    string val = parser[each];
                    if (!string.IsNullOrWhiteSpace(val) && val != TILDE)
                    {
                        result = Convert.ToDouble(val.Trim());
                    }
                }
                catch (Exception ex)
                {
                    errorMessage = each + ": " + ex.Message;
                }
                break;
            }
            return result;
        }

        /// <summary>
        /// DataRowView form of the single-column double reader; non-string cells read as null.
        /// </summary>
        protected double? GetValueAsDouble(DataRowView dr, string columnName, out string errorMessage)
        {
            errorMessage = null;
            if (!HasColumn(dr.Row.Table, columnName))
                return null;

            try
            {
                string val = dr[columnName] as string;
                if (string.IsNullOrWhiteSpace(val) || val == TILDE)
                {
                    return null;
                }
                else
                {
                    return Convert.ToDouble(val.Trim());
                }
            }
            catch (Exception ex)
            {
                errorMessage = columnName + ": " + ex.Message;
                return null;
            }
        }

        //This function reluctant fells to accomodate backward compatibility
        protected double? GetValueAsDouble(DataRowView dr, List<string> columnNames, out string errorMessage)
        {
            // DataRowView alias form of the double reader.
            errorMessage = null;
            if (columnNames == null)
                return null;

            double? result = null;
            foreach (string each in columnNames)
            {
                if (!HasColumn(dr.Row.Table, each))
                    continue;

                try
                {
                    string val = dr[each] as string;
                    if (!string.IsNullOrWhiteSpace(val) && val != TILDE)
                    {
                        result = Convert.ToDouble(val.Trim());
                    }
                }
                catch (Exception ex)
                {
                    errorMessage = each + ": " + ex.Message;
                }
                break;
            }
            return result;
        }

        /// <summary>
        /// Convert.ToBoolean on text accepts only "True" or "False" in any letter case. Here "yes"
        /// or "1" gives a message naming the column and a null result.
        /// </summary>
        protected bool? GetValueAsBool(GenericParser parser, string columnName, out string errorMessage)
        {
            errorMessage = null;
            if (parser.GetColumnIndex(columnName) == -1)
                return null;

            try
            {
                string val = parser[columnName];
                if (string.IsNullOrWhiteSpace(val) || val == TILDE)
                {
                    return null;
                }
                else
                {
                    return Convert.ToBoolean(val.Trim());
                }
            }
            catch (Exception ex)
            {
                errorMessage = columnName + ": " + ex.Message;
                return null;
            }
        }

        //This function reluctant fells to accomodate backward compatibility
        protected bool? GetValueAsBool(GenericParser parser, List<string> columnNames, out string errorMessage)
        {
            // Unlike the single-column form, this alias reader accepts "0" and "1" before falling
            // back to Convert.ToBoolean, and it tests the digits on the cell text as read. For
            // example, "1" gives true, "0" gives false, "TRUE" gives true, and "Y" gives a message
            // naming the alias.
            errorMessage = null;
            if (columnNames == null)
                return null;

            bool? result = null;
            foreach (string each in columnNames)
            {
                if (parser.GetColumnIndex(each) == -1)
                    continue;

                try
                {
                    string val = parser[each];
                    if (!string.IsNullOrWhiteSpace(val) && val != TILDE)
                    {
                        if (val.Equals("0"))
                        {
                            result = false;
                        }
                        else if (val.Equals("1"))
                        {
                            result = true;
                        }
                        else
                        {
                            result = Convert.ToBoolean(val.Trim());
                        }
                    }
                }
                catch (Exception ex)
                {
                    errorMessage = each + ": " + ex.Message;
                }
                break;
            }
            return result;
        }

        /// <summary>
        /// DataRowView single-column form: only true or false text is accepted, and digits are not
        /// mapped here.
        /// </summary>
        protected bool? GetValueAsBool(DataRowView dr, string columnName, out string errorMessage)
        {
            errorMessage = null;
            if (!HasColumn(dr.Row.Table, columnName))
                return null;

            try
            {
                string val = dr[columnName] as string;
                if (string.IsNullOrWhiteSpace(val) || val == TILDE)
                {
                    return null;
                }
                else
                {
                    return Convert.ToBoolean(val.Trim());
                }
            }
            catch (Exception ex)
            {
                errorMessage = columnName + ": " + ex.Message;
                return null;
            }
        }

        //This function reluctant fells to accomodate backward compatibility
        protected bool? GetValueAsBool(DataRowView dr, List<string> columnNames, out string errorMessage)
        {
            // DataRowView alias form. As in the single-column DataRowView reader, "1" and "0"
            // produce a conversion message rather than true or false.
            errorMessage = null;
            if (columnNames == null)
                return null;

            bool? result = null;
            foreach (string each in columnNames)
            {
                if (!HasColumn(dr.Row.Table, each))
                    continue;

                try
                {
                    string val = dr[each] as string;
                    if (!string.IsNullOrWhiteSpace(val) && val != TILDE)
                    {
                        result = Convert.ToBoolean(val.Trim());
                    }
                }
                catch (Exception ex)
                {
                    errorMessage = each + ": " + ex.Message;
                }
                break;
            }
            return result;
        }

        //NOTE: GetValue*() variants are offered to have a single place to access these properties so as to provide 
        //backward compatibility where needed

        #region Advanced GetValue*() variants
        protected string GetTitle(GenericParser parser)
        {
            // The field getters below wrap the alias readers with a fixed list of spellings. The
            // order of each list is its precedence, because only the first spelling present as a
            // column is read.
            return GetValue(parser, new List<string> { COL_NM_TITLE });
        }

        protected string GetTitle(DataRowView dr)
        {
            return GetValue(dr, new List<string> { COL_NM_TITLE });
        }

        protected string GetSubTitle(GenericParser parser)
        {
            // A file with both "Sub Title" and "SubTitle" columns reads only "Sub Title", even
            // when that cell is blank.
            return GetValue(parser, new List<string> { COL_NM_SUB_TITLE, COL_NM_SUBTITLE, COL_NM_SUBTITLETEXT });
        }

        protected string GetSubTitle(DataRowView dr)
        {
            return GetValue(dr, new List<string> { COL_NM_SUB_TITLE, COL_NM_SUBTITLE, COL_NM_SUBTITLETEXT });
        }

        protected string GetDescription(GenericParser parser)
        {
            return GetValue(parser, new List<string> { COL_NM_DESCRIPTION });
        }

        protected string GetDescription(DataRowView dr)
        {
            return GetValue(dr, new List<string> { COL_NM_DESCRIPTION });
        }

        protected string GetDescriptionFileName(GenericParser parser)
        {
            return GetValue(parser, new List<string> { COL_NM_DESCRIPTION_FILE_NAME, COL_NM_DESCRIPTIONFILENAME });
        }

        protected string GetDescriptionFileName(DataRowView dr)
        {
            return GetValue(dr, new List<string> { COL_NM_DESCRIPTION_FILE_NAME, COL_NM_DESCRIPTIONFILENAME });
        }

        protected string GetConditionDescription(GenericParser parser)
        {
            return GetValue(parser, new List<string> { COL_NM_CONDITION_DESCRIPTION, COL_NM_CONDITIONDESCRIPTION });
        }

        protected string GetConditionDescription(DataRowView dr)
        {
            return GetValue(dr, new List<string> { COL_NM_CONDITION_DESCRIPTION, COL_NM_CONDITIONDESCRIPTION });
        }

        /// <summary>
        /// Parsed as a long. The DataRowView counterpart is GetADTemplateID, which takes the same
        /// two spellings.
        /// </summary>
        protected long? GetDescriptionTemplateID(GenericParser parser, out string errorMessage)
        {
            return GetValueAsLong(parser, new List<string> { COL_NM_DESCRIPTION_TEMPLATE_ID, COL_NM_DESCRIPTIONTEMPLATEID }, out errorMessage);
        }

        protected long? GetADTemplateID(DataRowView dr, out string errorMessage)
        {
            return GetValueAsLong(dr, new List<string> { COL_NM_DESCRIPTION_TEMPLATE_ID, COL_NM_DESCRIPTIONTEMPLATEID }, out errorMessage);
        }

        /// <summary>
        /// This parser form makes no sign check, so a negative size passes through without a
        /// message; the DataRowView form below reports it.
        /// </summary>
        protected int? GetLotSize(GenericParser parser, out string errorMessage)
        {
            return GetValueAsInt(parser, new List<string> { COL_NM_LOT_SIZE, COL_NM_LOTSIZE }, out errorMessage);
        }

        protected int? GetLotSize(DataRowView dr, out string errorMessage)
        {
            int? value = GetValueAsInt(dr, new List<string> { COL_NM_LOT_SIZE, COL_NM_LOTSIZE }, out errorMessage);
            // The sign check runs only when parsing succeeded, so a conversion message is never
            // replaced. The negative value is still returned next to the message: "-2" yields -2
            // with "Lot size cannot be negative".
            if (value != null && string.IsNullOrWhiteSpace(errorMessage))
            {
                if (value < 0)
                {
                    errorMessage = "Lot size cannot be negative";
                }
            }
            return value;
        }

        protected decimal? GetAverageUnitCost(GenericParser parser, out string errorMessage)
        {
            return GetValueAsDecimal(parser, new List<string> { COL_NM_AVERAGE_UNIT_COST, COL_NM_AVERAGEUNITCOST }, out errorMessage);
        }

        protected decimal? GetAverageUnitCost(DataRowView dr, out string errorMessage)
        {
            decimal? value = GetValueAsDecimal(dr, new List<string> { COL_NM_AVERAGE_UNIT_COST, COL_NM_AVERAGEUNITCOST }, out errorMessage);
            // Same rule as the lot size check: a negative cost is returned together with the
            // message, and only when the conversion gave no message.
            if (value != null && string.IsNullOrWhiteSpace(errorMessage))
            {
                if (value < 0)
                {
                    errorMessage = "Average unit cost cannot be negative";
                }
            }
            return value;
        }

        protected string GetMeasurementSystem(GenericParser parser)
        {
            // The four spellings cover both the system and the unit headers, tried in that order.
            // This parser form does not validate the value.
            return GetValue(parser, new List<string> { COL_NM_MEASUREMENT_SYSTEM, COL_NM_MEASUREMENTSYSTEM, COL_NM_MEASUREMENTUNIT, COL_NM_MEASUREMENT_UNIT });
        }

        protected string GetMeasurementSystem(DataRowView dr, out string errorMessage)
        {
            errorMessage = null;
            string value = GetValue(dr, new List<string> { COL_NM_MEASUREMENT_SYSTEM, COL_NM_MEASUREMENTSYSTEM, COL_NM_MEASUREMENTUNIT, COL_NM_MEASUREMENT_UNIT });
            // Accepts exactly the enum member names English and Metric, compared case-sensitively,
            // so "metric" is rejected. A blank value passes with no message. A rejected value is
            // still returned, with a message listing both accepted names.
            if (!string.IsNullOrWhiteSpace(value))
            {
                if (value != eBayAPIManager.ebaySvc.MeasurementSystemCodeType.English.ToString() &&
                    value != eBayAPIManager.ebaySvc.MeasurementSystemCodeType.Metric.ToString())
                {
                    errorMessage = "Valid values for Measurement System are: " +
                        eBayAPIManager.ebaySvc.MeasurementSystemCodeType.English.ToString() + ", " +
                        eBayAPIManager.ebaySvc.MeasurementSystemCodeType.Metric.ToString();
                }
            }
            return value;
        }

        protected decimal? GetPackageLength(GenericParser parser, out string errorMessage)
        {
            errorMessage = null;
            decimal? value = GetValueAsDecimal(parser, new List<string> { COL_NM_PACKAGE_LENGTH, COL_NM_PACKAGELENGTH }, out errorMessage);
            // A negative value sets this message in place of any conversion message. A failed
            // conversion returns null, so the two cases never meet. For example, "-1.5" returns
            // -1.5 with "Package length cannot be negative".
            if (value != null && value < 0)
            {
                errorMessage = "Package length cannot be negative";
            }
            return value;
        }

        protected decimal? GetPackageLength(DataRowView dr, out string errorMessage)
        {
            // DataRowView form with the same negative check and message as the parser form.
            decimal? value = GetValueAsDecimal(dr, new List<string> { COL_NM_PACKAGE_LENGTH, COL_NM_PACKAGELENGTH }, out errorMessage);
            if (value != null && value < 0)
            {
                errorMessage = "Package length cannot be negative";
            }
            return value;
        }

        protected decimal? GetPackageWidth(GenericParser parser, out string errorMessage)
        {
            // Same negative rule as package length, with its own message.
            decimal? value = GetValueAsDecimal(parser, new List<string> { COL_NM_PACKAGE_WIDTH, COL_NM_PACKAGEWIDTH }, out errorMessage);
            if (value != null && value < 0)
            {
                errorMessage = "Package width cannot be negative";
            }
            return value;
        }

        protected decimal? GetPackageWidth(DataRowView dr, out string errorMessage)
        {
            decimal? value = GetValueAsDecimal(dr, new List<string> { COL_NM_PACKAGE_WIDTH, COL_NM_PACKAGEWIDTH }, out errorMessage);
            if (value != null && value < 0)
            {
                errorMessage = "Package width cannot be negative";
            }
            return value;
        }

        protected decimal? GetPackageHeight(GenericParser parser, out string errorMessage)
        {
            // Height also accepts the two depth spellings, tried after both height spellings. A
            // file with only a Package Depth column therefore supplies the height from it.
            decimal? value = GetValueAsDecimal(parser, new List<string> { COL_NM_PACKAGE_HEIGHT, COL_NM_PACKAGEHEIGHT, COL_NM_PACKAGEDEPTH, COL_NM_PACKAGE_DEPTH }, out errorMessage);
            if (value != null && value < 0)
            {
                errorMessage = "Package height cannot be negative";
            }
            return value;
        }

        protected decimal? GetPackageHeight(DataRowView dr, out string errorMessage)
        {
            decimal? value = GetValueAsDecimal(dr, new List<string> { COL_NM_PACKAGE_HEIGHT, COL_NM_PACKAGEHEIGHT, COL_NM_PACKAGEDEPTH, COL_NM_PACKAGE_DEPTH }, out errorMessage);
            if (value != null && value < 0)
            {
                errorMessage = "Package height cannot be negative";
            }
            return value;
        }

        protected decimal? GetWeightMajor(GenericParser parser, out string errorMessage)
        {
            // Weight major and minor are read and sign-checked independently of each other.
            decimal? value = GetValueAsDecimal(parser, new List<string> { COL_NM_WEIGHT_MAJOR, COL_NM_WEIGHTMAJOR }, out errorMessage);
            if (value != null && value < 0)
            {
                errorMessage = "Package weight major cannot be negative";
            }
            return value;
        }

        protected decimal? GetWeightMajor(DataRowView dr, out string errorMessage)
        {
            decimal? value = GetValueAsDecimal(dr, new List<string> { COL_NM_WEIGHT_MAJOR, COL_NM_WEIGHTMAJOR }, out errorMessage);
            if (value != null && value < 0)
            {
                errorMessage = "Package weight major cannot be negative";
            }
            return value;
        }

        protected decimal? GetWeightMinor(GenericParser parser, out string errorMessage)
        {
            decimal? value = GetValueAsDecimal(parser, new List<string> { COL_NM_WEIGHT_MINOR, COL_NM_WEIGHTMINOR }, out errorMessage);
            if (value != null && value < 0)
            {
                errorMessage = "Package weight minor cannot be negative";
            }
            return value;
        }

        protected decimal? GetWeightMinor(DataRowView dr, out string errorMessage)
        {
            decimal? value = GetValueAsDecimal(dr, new List<string> { COL_NM_WEIGHT_MINOR, COL_NM_WEIGHTMINOR }, out errorMessage);
            if (value != null && value < 0)
            {
                errorMessage = "Package weight minor cannot be negative";
            }
            return value;
        }

        protected string GetUPC(GenericParser parser)
        {
            return GetValue(parser, new List<string> { COL_NM_UPC });
        }

        protected string GetUPC(DataRowView dr)
        {
            return GetValue(dr, new List<string> { COL_NM_UPC });
        }

        protected string GetISBN(GenericParser parser)
        {
            return GetValue(parser, new List<string> { COL_NM_ISBN });
        }

        protected string GetISBN(DataRowView dr)
        {
            return GetValue(dr, new List<string> { COL_NM_ISBN });
        }

        protected string GetISBN13(GenericParser parser)
        {
            return GetValue(parser, new List<string> { COL_NM_ISBN_13 });
        }

        protected string GetISBN13(DataRowView dr)
        {
            return GetValue(dr, new List<string> { COL_NM_ISBN_13 });
        }

        protected string GetEAN(GenericParser parser)
        {
            return GetValue(parser, new List<string> { COL_NM_EAN });
        }

        protected string GetEAN(DataRowView dr)
        {
            return GetValue(dr, new List<string> { COL_NM_EAN });
        }

        protected string GetASIN(GenericParser parser)
        {
            return GetValue(parser, new List<string> { COL_NM_ASIN });
        }

        protected string GetASIN(DataRowView dr)
        {
            return GetValue(dr, new List<string> { COL_NM_ASIN });
        }

        protected string GetMfg(GenericParser parser)
        {
            return GetValue(parser, new List<string> { COL_NM_MFG });
        }

        protected string GetMfg(DataRowView dr)
        {
            return GetValue(dr, new List<string> { COL_NM_MFG });
        }

        protected string GetBrand(GenericParser parser)
        {
            // Falls back to the C:Brand header only when no Brand column exists. C:Brand does not
            // carry the CF: prefix, so GenerateCustomFields does not pick it up.
            return GetValue(parser, new List<string> { COL_NM_BRAND, COL_NM_C_COLON_BRAND });
        }

        protected string GetBrand(DataRowView dr)
        {
            return GetValue(dr, new List<string> { COL_NM_BRAND, COL_NM_C_COLON_BRAND });
        }

        protected string GetMPN(GenericParser parser)
        {
            return GetValue(parser, new List<string> { COL_NM_MPN, COL_NM_C_COLON_MPN });
        }

        protected string GetMPN(DataRowView dr)
        {
            return GetValue(dr, new List<string> { COL_NM_MPN, COL_NM_C_COLON_MPN });
        }

        protected string GetSKU(GenericParser parser)
        {
            // SKU takes precedence over both Custom Label spellings. A file with an empty SKU
            // column and a filled Custom Label column therefore reads an empty SKU.
            return GetValue(parser, new List<string> { COL_NM_SKU, COL_NM_CUSTOM_LABEL, COL_NM_CUSTOMLABEL });
        }

        protected string GetSKU(DataRowView dr)
        {
            return GetValue(dr, new List<string> { COL_NM_SKU, COL_NM_CUSTOM_LABEL, COL_NM_CUSTOMLABEL });
        }

        protected bool? GetTrackInventory(GenericParser parser, out string errorMessage)
        {
            return GetValueAsBool(parser, new List<string> { COL_NM_TRACK_INVENTORY, COL_NM_TRACKINVENTORY }, out errorMessage);
        }

        protected bool? GetIsInventoryTrackingMethodSetToSKU(GenericParser parser, out string errorMessage)
        {
            return GetValueAsBool(parser, new List<string> { COL_NM_TRACK_INVENTORY_BY_SKU, COL_NM_TRACKINVENTORYBYSKU }, out errorMessage);
        }

        protected bool? GetIsInventoryTrackingMethodSetToSKU(DataRowView dr, out string errorMessage)
        {
            return GetValueAsBool(dr, new List<string> { COL_NM_TRACK_INVENTORY_BY_SKU, COL_NM_TRACKINVENTORYBYSKU }, out errorMessage);
        }

        protected int? GetOpeningQuantity(GenericParser parser, out string errorMessage)
        {
            // Opening stock comes only from the Qty In Stock spellings, separate from the
            // Available Quantity getter.
            return GetValueAsInt(parser, new List<string> { COL_NM_QTY_IN_STOCK, COL_NM_QTYINSTOCK }, out errorMessage);
        }

        protected string GetStorageLocationBIN(GenericParser parser)
        {
            return GetValue(parser, new List<string> { COL_NM_STORAGE_LOCATION_BIN, COL_NM_STORAGELOCATIONBIN });
        }

        protected string GetStorageLocationBIN(DataRowView dr)
        {
            return GetValue(dr, new List<string> { COL_NM_STORAGE_LOCATION_BIN, COL_NM_STORAGELOCATIONBIN });
        }

        /// <summary>
        /// Builds the picture list for up to twelve slots. For each index it takes the first
        /// non-blank value among "Picture&lt;n&gt;", "Picture &lt;n&gt;" and "Picture
        /// Loc&lt;n&gt;", so each slot adds at most one entry. Empty slots are skipped rather than
        /// holding a place, so positions are not kept in this list.
        /// </summary>
        protected List<string> GetPictures(GenericParser parser)
        {
            List<string> pictureURLs = new List<string>();
            for (int i = 1; i <= 12; i++)
            {
                if (!string.IsNullOrWhiteSpace(parser[COL_NM_PICTURE + i]))
                {
                    pictureURLs.Add(parser[COL_NM_PICTURE + i]);
                }
                else if (!string.IsNullOrWhiteSpace(parser[COL_NM_PICTURE_BLANK + i]))
                {
                    pictureURLs.Add(parser[COL_NM_PICTURE_BLANK + i]);
                }
                else if (!string.IsNullOrWhiteSpace(parser[COL_NM_PICTURE_LOC + i]))
                {
                    pictureURLs.Add(parser[COL_NM_PICTURE_LOC + i]);
                }
            }

            // The exported-images column is read only when it is present, and its pictures are
            // added after the numbered slots.
            if (parser.GetColumnIndex(COL_NM_ITEM_DOT_EXPORTEDIMAGES) >= 0)
            {
                string val = parser[COL_NM_ITEM_DOT_EXPORTEDIMAGES];
                if (!string.IsNullOrWhiteSpace(val) && val != TILDE)
                {
                    // Only the text before the first "*|" is used, and it is split on "*" with
                    // empty pieces dropped. So "a.jpg*b.jpg*|x" adds "a.jpg" and "b.jpg". A value
                    // with no "*|" leaves temp empty and adds nothing.
                    int indexOfDoubleAsterisk = val.IndexOf("*|");
                    string temp = string.Empty;
                    if (indexOfDoubleAsterisk >= 0)
                    {
                        temp = val.Remove(indexOfDoubleAsterisk);
                    }
                    string[] values = temp.Split("*".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                    if (values != null)
                    {
                        foreach (string each in values)
                        {
                            pictureURLs.Add(each);
                        }
                    }
                }
            }
            return pictureURLs;
        }

        /// <summary>
        /// Returns a map from zero-based slot to picture, so positions survive gaps: with only
        /// Picture2 and Picture5 filled, the keys are 1 and 4. Each slot uses the alias reader, so
        /// the first of the three spellings present as a column is read even when blank. Tilde
        /// cells read as empty and are skipped.
        /// </summary>
        protected Dictionary<int, string> GetPictures(DataRowView dr)
        {
            Dictionary<int, string> pictures = new Dictionary<int, string>();
            for (int i = 1; i <= 12; i++)
            {
                string val = GetValue(dr, new List<string> { COL_NM_PICTURE + i, COL_NM_PICTURE_BLANK + i, COL_NM_PICTURE_LOC + i });
                if (!string.IsNullOrWhiteSpace(val))
                {
                    pictures.Add(i - 1, val);
                }
            }
            return pictures;
        }

        protected string GetVisitorCounter(GenericParser parser)
        {
            // The generic Counter header is the last fallback, after both Visitor Counter
            // spellings.
            return GetValue(parser, new List<string> { COL_NM_VISITOR_COUNTER, COL_NM_VISITORCOUNTER, COL_NM_COUNTER });
        }

        protected string GetVisitorCounter(DataRowView dr)
        {
            return GetValue(dr, new List<string> { COL_NM_VISITOR_COUNTER, COL_NM_VISITORCOUNTER, COL_NM_COUNTER });
        }

        protected string GetGalleryType(GenericParser parser)
        {
            // The unspaced spelling is tried before the spaced one here, the reverse of most
            // getters.
            return GetValue(parser, new List<string> { COL_NM_GALLERYTYPE, COL_NM_GALLERY_TYPE });
        }

        protected string GetGalleryType(DataRowView dr)
        {
            return GetValue(dr, new List<string> { COL_NM_GALLERYTYPE, COL_NM_GALLERY_TYPE });
        }

        protected int? GetAvailableQuantity(GenericParser parser, out string errorMessage)
        {
            // Plain Quantity is the last alias, after both Available Quantity spellings.
            return GetValueAsInt(parser, new List<string> { COL_NM_AVAILABLE_QUANTITY, COL_NM_AVAILABLEQUANTITY, COL_NM_QUANTITY }, out errorMessage);
        }

        protected int? GetAvailableQuantity(DataRowView dr, out string errorMessage)
        {
            return GetValueAsInt(dr, new List<string> { COL_NM_AVAILABLE_QUANTITY, COL_NM_AVAILABLEQUANTITY, COL_NM_QUANTITY }, out errorMessage);
        }

        protected long? GetConsignorID(GenericParser parser, out string errorMessage)
        {
            return GetValueAsLong(parser, new List<string> { COL_NM_CONSIGNOR_ID, COL_NM_CONSIGNORID }, out errorMessage);
        }

        protected long? GetConsignorID(DataRowView dr, out string errorMessage)
        {
            return GetValueAsLong(dr, new List<string> { COL_NM_CONSIGNOR_ID, COL_NM_CONSIGNORID }, out errorMessage);
        }

        protected string GetConsignorName(GenericParser parser)
        {
            return GetValue(parser, new List<string> { COL_NM_CONSIGNOR_NAME, COL_NM_CONSIGNORNAME });
        }

        protected string GetConsignorName(DataRowView dr)
        {
            return GetValue(dr, new List<string> { COL_NM_CONSIGNOR_NAME, COL_NM_CONSIGNORNAME });
        }

        protected string GetConsignorPolicyName(GenericParser parser)
        {
            return GetValue(parser, new List<string> { COL_NM_CONSIGNOR_POLICY_NAME, COL_NM_CONSIGNORPOLICYNAME });
        }

        protected string GetConsignorPolicyName(DataRowView dr)
        {
            return GetValue(dr, new List<string> { COL_NM_CONSIGNOR_POLICY_NAME, COL_NM_CONSIGNORPOLICYNAME });
        }

        protected string GetListingType(GenericParser parser, out string errorMessage)
        {
            errorMessage = null;
            string result = GetValue(parser, new List<string> { COL_NM_LISTING_TYPE, COL_NM_LISTINGTYPE, COL_NM_FORMAT });
            // Accepts either a numeric code or a type name. Code 1 maps to the Chinese member name
            // and 9 to FixedPriceItem, so "9" returns "FixedPriceItem". Any other number keeps its
            // digits and sets the error. Text must equal one of the two names exactly. A blank
            // cell or missing column takes the text branch and is reported as an error, unlike the
            // DataRowView form, which lets a blank through.
            long temp = 0;
            if (long.TryParse(result, out temp))
            {
                if (temp == 1)
                {
                    result = eBayAPIManager.ebaySvc.ListingTypeCodeType.Chinese.ToString();
                }
                else if (temp == 9)
                {
                    result = eBayAPIManager.ebaySvc.ListingTypeCodeType.FixedPriceItem.ToString();
                }
                else
                {
                    errorMessage = "Valid values for Listing type are: " +
                        eBayAPIManager.ebaySvc.ListingTypeCodeType.FixedPriceItem.ToString() + ", " +
                        eBayAPIManager.ebaySvc.ListingTypeCodeType.Chinese.ToString();
                }
            }
            else
            {
                if (!result.Equals(eBayAPIManager.ebaySvc.ListingTypeCodeType.FixedPriceItem.ToString()) &&
                    !result.Equals(eBayAPIManager.ebaySvc.ListingTypeCodeType.Chinese.ToString()))
                {
                    errorMessage = "Valid values for Listing type are: " +
                        eBayAPIManager.ebaySvc.ListingTypeCodeType.FixedPriceItem.ToString() + ", " +
                        eBayAPIManager.ebaySvc.ListingTypeCodeType.Chinese.ToString();
                }
            }
            return result;
        }

        protected string GetListingType(DataRowView dr, out string errorMessage)
        {
            errorMessage = null;
            string result = GetValue(dr, new List<string> { COL_NM_LISTING_TYPE, COL_NM_LISTINGTYPE, COL_NM_FORMAT });
            // This form has no numeric codes: only the two exact names are accepted, and a blank
            // value passes without a message.
            if (!string.IsNullOrWhiteSpace(result))
            {
                if (!result.Equals(eBayAPIManager.ebaySvc.ListingTypeCodeType.FixedPriceItem.ToString()) &&
                    !result.Equals(eBayAPIManager.ebaySvc.ListingTypeCodeType.Chinese.ToString()))
                {
                    errorMessage = "Valid values for Listing type are: " +
                        eBayAPIManager.ebaySvc.ListingTypeCodeType.FixedPriceItem.ToString() + ", " +
                        eBayAPIManager.ebaySvc.ListingTypeCodeType.Chinese.ToString();
                }
            }
            return result;
        }

        protected string GetDuration(GenericParser parser)
        {
            return GetValue(parser, new List<string> { COL_NM_DURATION });
        }

        protected string GetDuration(DataRowView dr)
        {
            return GetValue(dr, new List<string> { COL_NM_DURATION });
        }

        protected string GetPrimaryCategoryID(GenericParser parser)
        {
            // Returned as text, not parsed. The generic Category and Category 1 headers are the
            // last fallbacks.
            return GetValue(parser, new List<string> { COL_NM_PRIMARY_CATEGORY_ID, COL_NM_PRIMARYCATEGORYID, COL_NM_CATEGORY, COL_NM_CATEGORY_1 });
        }

        protected string GetPrimaryCategoryID(DataRowView dr)
        {
            return GetValue(dr, new List<string> { COL_NM_PRIMARY_CATEGORY_ID, COL_NM_PRIMARYCATEGORYID, COL_NM_CATEGORY, COL_NM_CATEGORY_1 });
        }

        protected string GetSecondaryCategoryID(GenericParser parser)
        {
            return GetValue(parser, new List<string> { COL_NM_SECONDARY_CATEGORY_ID, COL_NM_SECONDARYCATEGORYID, COL_NM_CATEGORY2, COL_NM_CATEGORY_2 });
        }

        protected string GetSecondaryCategoryID(DataRowView dr)
        {
            return GetValue(dr, new List<string> { COL_NM_SECONDARY_CATEGORY_ID, COL_NM_SECONDARYCATEGORYID, COL_NM_CATEGORY2, COL_NM_CATEGORY_2 });
        }

        protected long? GetStoreCategoryID(GenericParser parser, out string errorMessage)
        {
            // Parsed as a long, so a store category given by name rather than by number produces a
            // conversion message.
            return GetValueAsLong(parser, new List<string> { COL_NM_STORE_CATEGORY_ID, COL_NM_STORECATEGORYID, COL_NM_STORECATEGORY, COL_NM_STORE_CATEGORY }, out errorMessage);
        }

        protected long? GetStoreCategoryID(DataRowView dr, out string errorMessage)
        {
            return GetValueAsLong(dr, new List<string> { COL_NM_STORE_CATEGORY_ID, COL_NM_STORECATEGORYID, COL_NM_STORECATEGORY, COL_NM_STORE_CATEGORY }, out errorMessage);
        }

        protected long? GetStoreCategoryID2(GenericParser parser, out string errorMessage)
        {
            return GetValueAsLong(parser, new List<string> { COL_NM_STORE_CATEGORY_ID2, COL_NM_STORECATEGORYID2, COL_NM_STORECATEGORY2, COL_NM_STORE_CATEGORY_2 }, out errorMessage);
        }

        protected long? GetStoreCategoryID2(DataRowView dr, out string errorMessage)
        {
            return GetValueAsLong(dr, new List<string> { COL_NM_STORE_CATEGORY_ID2, COL_NM_STORECATEGORYID2, COL_NM_STORECATEGORY2 }, out errorMessage);
        }

        protected string GetCurrency(GenericParser parser)
        {
            string strCurrency = GetValue(parser, new List<string> { COL_NM_CURRENCY });
            if (!string.IsNullOrWhiteSpace(strCurrency))
            {
                long temp = 0;
                // A numeric cell is read as a code: 1 gives AUD, 3 gives CAD, and every other
                // number, 0 and negatives included, gives USD. Non-numeric text such as "EUR" is
                // returned as it is, without validation, and a blank stays empty.
                if (long.TryParse(strCurrency, out temp))
                {
                    if (temp == 1)
                    {
                        strCurrency = eBayAPIManager.ebaySvc.CurrencyCodeType.AUD.ToString();
                    }
                    else if (temp == 3)
                    {
                        strCurrency = eBayAPIManager.ebaySvc.CurrencyCodeType.CAD.ToString();
                    }
                    else
                    {
                        strCurrency = eBayAPIManager.ebaySvc.CurrencyCodeType.USD.ToString();
                    }
                }
            }
            return strCurrency;
        }

        protected double? GetPrice(GenericParser parser, out string errorMessage)
        {
            // Price falls back to the start-price spellings. Prices are doubles here, unlike base
            // price and unit cost, which are decimals.
            return GetValueAsDouble(parser, new List<string> { COL_NM_PRICE, COL_NM_STARTPRICE, COL_NM_STARTING_PRICE }, out errorMessage);
        }

        protected double? GetPrice(DataRowView dr, out string errorMessage)
        {
            return GetValueAsDouble(dr, new List<string> { COL_NM_PRICE, COL_NM_STARTPRICE, COL_NM_STARTING_PRICE }, out errorMessage);
        }

        protected double? GetBuyItNowPrice(GenericParser parser, out string errorMessage)
        {
            // The short "BIN Price" header is tried before both spelled-out Buy It Now forms.
            return GetValueAsDouble(parser, new List<string> { COL_NM_BINPRICE, COL_NM_BUY_IT_NOW_PRICE, COL_NM_BUYITNOWPRICE }, out errorMessage);
        }

        protected double? GetBuyItNowPrice(DataRowView dr, out string errorMessage)
        {
            return GetValueAsDouble(dr, new List<string> { COL_NM_BINPRICE, COL_NM_BUY_IT_NOW_PRICE, COL_NM_BUYITNOWPRICE }, out errorMessage);
        }

        protected double? GetReservePrice(GenericParser parser, out string errorMessage)
        {
            // The unspaced ReservePrice spelling is tried before the spaced one.
            return GetValueAsDouble(parser, new List<string> { COL_NM_RESERVEPRICE, COL_NM_RESERVE_PRICE }, out errorMessage);
        }

        protected double? GetReservePrice(DataRowView dr, out string errorMessage)
        {
            return GetValueAsDouble(dr, new List<string> { COL_NM_RESERVEPRICE, COL_NM_RESERVE_PRICE }, out errorMessage);
        }

        protected long? GetStorageLocationID(GenericParser parser, out string errorMessage)
        {
            return GetValueAsLong(parser, new List<string> { COL_NM_STORAGE_LOCATION_ID, COL_NM_STORAGELOCATIONID }, out errorMessage);
        }

        protected long? GetStorageLocationID(DataRowView dr, out string errorMessage)
        {
            return GetValueAsLong(dr, new List<string> { COL_NM_STORAGE_LOCATION_ID, COL_NM_STORAGELOCATIONID }, out errorMessage);
        }

        protected string GetItemSpecifics(GenericParser parser)
        {
            // Returns the raw cell of the combined item-specifics column, with SellerTags as the
            // last fallback; the text is not parsed here.
            return GetValue(parser, new List<string> { COL_NM_ITEM_SPECIFICS, COL_NM_ITEMSPECIFICS, COL_NM_SELLERTAGS });
        }

        protected string GetItemSpecifics(DataRowView dr)
        {
            return GetValue(dr, new List<string> { COL_NM_ITEM_SPECIFICS, COL_NM_ITEMSPECIFICS, COL_NM_SELLERTAGS });
        }

        protected string GetFitments(GenericParser parser)
        {
            return GetValue(parser, new List<string> { COL_NM_FITMENTS });
        }

        protected string GetFitments(DataRowView dr)
        {
            return GetValue(dr, new List<string> { COL_NM_FITMENTS });
        }

        protected string GetVariations(GenericParser parser)
        {
            // Raw Variations cell; the overload that takes a CreateListingViewModel parses it as
            // XML.
            return GetValue(parser, new List<string> { COL_NM_VARIATIONS });
        }

        protected string GeteBayUserID(GenericParser parser)
        {
            // The eBay ID spellings are accepted as user-ID aliases after the user-ID spellings.
            // When the file gives no user ID and exactly one seller account is cached, that
            // account's UserID is used, so a single-account setup needs no column. With zero or
            // several accounts a blank stays blank.
            string result = GetValue(parser, new List<string> { COL_NM_EBAY_USER_ID, COL_NM_EBAYUSERID, COL_NM_EBAY_ID, COL_NM_EBAYID });
            if (string.IsNullOrWhiteSpace(result) && dtSellerAccounts.Rows.Count == 1)
            {
                result = Convert.ToString(dtSellerAccounts.Rows[0]["UserID"]);
            }
            return result;
        }

        protected string GeteBayUserID(DataRowView dr)
        {
            // The DataRowView form has no single-account fallback; a blank stays blank.
            return GetValue(dr, new List<string> { COL_NM_EBAY_USER_ID, COL_NM_EBAYUSERID, COL_NM_EBAY_ID, COL_NM_EBAYID });
        }

        protected string GetSiteID(GenericParser parser)
        {
            string siteID = GetValue(parser, new List<string> { COL_NM_SITE_ID, COL_NM_SITEID, COL_NM_SITE });
            // Same single-entry fallback, using the configured sites: a blank value with exactly
            // one configured site yields that site.
            if (string.IsNullOrWhiteSpace(siteID) && 1 == sitesConfigured.Length)
            {
                siteID = sitesConfigured[0];
            }
            return siteID;
        }

        protected string GetSiteID(DataRowView dr)
        {
            return GetValue(dr, new List<string> { COL_NM_SITE_ID, COL_NM_SITEID, COL_NM_SITE });
        }

        protected string GetPaymentProfileName(GenericParser parser)
        {
            return GetValue(parser, new List<string> { COL_NM_PAYMENT_PROFILE_NAME, COL_NM_PAYMENTPROFILENAME });
        }

        protected string GetPaymentProfileName(DataRowView dr)
        {
            return GetValue(dr, new List<string> { COL_NM_PAYMENT_PROFILE_NAME, COL_NM_PAYMENTPROFILENAME });
        }

        protected long? GetPaymentProfileID(GenericParser parser, out string errorMessage)
        {
            // Policy IDs come from their own columns and are parsed as long, separately from the
            // profile-name getters.
            return GetValueAsLong(parser, new List<string> { COL_NM_ITEM_PAYMENT_POLICYID }, out errorMessage);
        }

        protected long? GetPaymentProfileID(DataRowView dr, out string errorMessage)
        {
            errorMessage = null;

            return GetValueAsLong(dr, new List<string> { COL_NM_ITEM_PAYMENT_POLICYID }, out errorMessage);
        }

        protected string GetShippingProfileName(GenericParser parser)
        {
            return GetValue(parser, new List<string> { COL_NM_SHIPPING_PROFILE_NAME, COL_NM_SHIPPINGPROFILENAME });
        }

        protected string GetShippingProfileName(DataRowView dr)
        {
            return GetValue(dr, new List<string> { COL_NM_SHIPPING_PROFILE_NAME, COL_NM_SHIPPINGPROFILENAME });
        }

        protected long? GetShippingProfileID(GenericParser parser, out string errorMessage)
        {
            return GetValueAsLong(parser, new List<string> { COL_NM_ITEM_SHIPPING_POLICYID }, out errorMessage);
        }

        protected string GetShippingProfileID(DataRowView dr)
        {
            // Unlike the other policy-ID getters, this DataRowView form returns the raw text and
            // does no numeric parsing.
            return GetValue(dr, new List<string> { COL_NM_ITEM_SHIPPING_POLICYID });
        }

        protected string GetReturnProfileName(GenericParser parser)
        {
            // The parser form also accepts the two ReturnPolicy spellings, while the DataRowView
            // form accepts only the first two spellings.
            return GetValue(parser, new List<string> { COL_NM_RETURN_PROFILE_NAME, COL_NM_RETURNPROFILENAME, COL_NM_RETURNPOLICY_PROFILE_NAME, COL_NM_RETURNPOLICYPROFILENAME });
        }

        protected string GetReturnProfileName(DataRowView dr)
        {
            return GetValue(dr, new List<string> { COL_NM_RETURN_PROFILE_NAME, COL_NM_RETURNPROFILENAME });
        }

        protected long? GetReturnProfileID(GenericParser parser, out string errorMessage)
        {
            errorMessage = null;

            return GetValueAsLong(parser, new List<string> { COL_NM_ITEM_RETURN_POLICYID }, out errorMessage);
        }

        protected long? GetReturnProfileID(DataRowView dr, out string errorMessage)
        {
            errorMessage = null;

            return GetValueAsLong(dr, new List<string> { COL_NM_ITEM_RETURN_POLICYID }, out errorMessage);
        }

        protected bool? GetEnableBestOffer(GenericParser parser, out string errorMessage)
        {
            // Best-offer flags go through the alias boolean reader, so this parser form accepts 0
            // and 1 while the DataRowView form needs true or false.
            return GetValueAsBool(parser, new List<string> { COL_NM_ENABLE_BEST_OFFER, COL_NM_ENABLEBESTOFFER, COL_NM_BESTOFFERENABLED, COL_NM_BEST_OFFER_ENABLED }, out errorMessage);
        }

        protected bool? GetEnableBestOffer(DataRowView dr, out string errorMessage)
        {
            return GetValueAsBool(dr, new List<string> { COL_NM_ENABLE_BEST_OFFER, COL_NM_ENABLEBESTOFFER, COL_NM_BESTOFFERENABLED, COL_NM_BEST_OFFER_ENABLED }, out errorMessage);
        }

        protected double? GetBestOfferAutoAcceptAmount(GenericParser parser, out string errorMessage)
        {
            // Five spellings, including the ListingDetails path form; the first one present as a
            // column is read.
            return GetValueAsDouble(parser, new List<string> { COL_NM_BEST_OFFER_AUTO_ACCEPT_AMOUNT, COL_NM_BESTOFFERAUTOACCEPTAMOUNT, COL_NM_BESTOFFERAUTOACCEPTPRICE, COL_NM_BEST_OFFER_AUTO_ACCEPT_PRICE, COL_NM_LISTINGDETAILS_SLASH_BESTOFFERAUTOACCEPTPRICE }, out errorMessage);
        }

        protected double? GetBestOfferAutoAcceptAmount(DataRowView dr, out string errorMessage)
        {
            return GetValueAsDouble(dr, new List<string> { COL_NM_BEST_OFFER_AUTO_ACCEPT_AMOUNT, COL_NM_BESTOFFERAUTOACCEPTAMOUNT, COL_NM_BESTOFFERAUTOACCEPTPRICE, COL_NM_BEST_OFFER_AUTO_ACCEPT_PRICE, COL_NM_LISTINGDETAILS_SLASH_BESTOFFERAUTOACCEPTPRICE }, out errorMessage);
        }

        protected double? GetBestOfferAutoDeclineAmount(GenericParser parser, out string errorMessage)
        {
            return GetValueAsDouble(parser, new List<string> { COL_NM_BEST_OFFER_AUTO_DECLINE_AMOUNT, COL_NM_BESTOFFERAUTODECLINEAMOUNT, COL_NM_MINIMUMBESTOFFERPRICE, COL_NM_MINIMUM_BEST_OFFER_PRICE, COL_NM_LISTINGDETAILS_SLASH_MINIMUMBESTOFFERPRICE }, out errorMessage);
        }

        protected double? GetBestOfferAutoDeclineAmount(DataRowView dr, out string errorMessage)
        {
            return GetValueAsDouble(dr, new List<string> { COL_NM_BEST_OFFER_AUTO_DECLINE_AMOUNT, COL_NM_BESTOFFERAUTODECLINEAMOUNT, COL_NM_MINIMUMBESTOFFERPRICE, COL_NM_MINIMUM_BEST_OFFER_PRICE, COL_NM_LISTINGDETAILS_SLASH_MINIMUMBESTOFFERPRICE }, out errorMessage);
        }

        protected string GetCondition(GenericParser parser)
        {
            // The parser form falls back to Condition Display Name, while the DataRowView form
            // reads only Condition.
            return GetValue(parser, new List<string> { COL_NM_CONDITION, COL_NM_CONDITION_DISPLAY_NAME });
        }

        protected string GetCondition(DataRowView dr)
        {
            return GetValue(dr, new List<string> { COL_NM_CONDITION });
        }

        protected bool? GetSaveOnly(GenericParser parser, out string errorMessage)
        {
            return GetValueAsBool(parser, new List<string> { COL_NM_SAVE_ONLY }, out errorMessage);
        }

        protected DateTime? GetScheduleTime(GenericParser parser, out string errorMessage)
        {
            // Parsed by the date alias reader with the current culture. A tilde is not treated as
            // blank there.
            return GetValueAsDateTime(parser, new List<string> { COL_NM_SCHEDULE_TIME }, out errorMessage);
        }

        protected decimal? GetBasePrice(GenericParser parser, out string errorMessage)
        {
            // Base price and exchange rate have parser forms only and are read as decimals.
            return GetValueAsDecimal(parser, new List<string> { COL_NM_BASE_PRICE, COL_NM_BASEPRICE }, out errorMessage);
        }

        protected decimal? GetExchangeRate(GenericParser parser, out string errorMessage)
        {
            return GetValueAsDecimal(parser, new List<string> { COL_NM_EXCHANGE_RATE, COL_NM_EXCHANGERATE }, out errorMessage);
        }

        protected bool? GetUseTaxTable(GenericParser parser, out string errorMessage)
        {
            return GetValueAsBool(parser, new List<string> { COL_NM_USE_TAX_TABLE, COL_NM_USETAXTABLE }, out errorMessage);
        }

        protected bool? GetUseTaxTable(DataRowView dr, out string errorMessage)
        {
            return GetValueAsBool(dr, new List<string> { COL_NM_USE_TAX_TABLE, COL_NM_USETAXTABLE }, out errorMessage);
        }

        protected bool? GetDoNotUseTaxTable(GenericParser parser, out string errorMessage)
        {
            return GetValueAsBool(parser, new List<string> { COL_NM_DO_NOT_USE_TAX_TABLE, COL_NM_DONOTUSETAXTABLE }, out errorMessage);
        }

        protected bool? GetDoNotUseTaxTable(DataRowView dr, out string errorMessage)
        {
            return GetValueAsBool(dr, new List<string> { COL_NM_DO_NOT_USE_TAX_TABLE, COL_NM_DONOTUSETAXTABLE }, out errorMessage);
        }

        protected bool? GetPrivateListing(GenericParser parser, out string errorMessage)
        {
            // Four spellings, with the private-listing forms tried before the private-auction
            // forms.
            return GetValueAsBool(parser, new List<string> { COL_NM_PRIVATE_LISTING, COL_NM_PRIVATELISTING, COL_NM_PRIVATEAUCTION, COL_NM_PRIVATE_AUCTION }, out errorMessage);
        }

        protected bool? GetPrivateListing(DataRowView dr, out string errorMessage)
        {
            return GetValueAsBool(dr, new List<string> { COL_NM_PRIVATE_LISTING, COL_NM_PRIVATELISTING, COL_NM_PRIVATEAUCTION, COL_NM_PRIVATE_AUCTION }, out errorMessage);
        }

        protected string GetFolderName(GenericParser parser)
        {
            // The singular and plural folder columns are read independently.
            // AddListingToFolder(DataRowView) uses the plural one first.
            return GetValue(parser, new List<string> { COL_NM_FOLDER_NAME, COL_NM_FOLDERNAME });
        }

        protected string GetFolderName(DataRowView dr)
        {
            return GetValue(dr, new List<string> { COL_NM_FOLDER_NAME, COL_NM_FOLDERNAME });
        }

        protected string GetFolderNames(GenericParser parser)
        {
            return GetValue(parser, new List<string> { COL_NM_FOLDER_NAMES, COL_NM_FOLDERNAMES });
        }

        protected string GetFolderNames(DataRowView dr)
        {
            return GetValue(dr, new List<string> { COL_NM_FOLDER_NAMES, COL_NM_FOLDERNAMES });
        }

        protected string GeteBayID(DataRowView dr)
        {
            // Reads the eBay ID spellings with the unspaced form tried first.
            return GetValue(dr, new List<string> { COL_NM_EBAYID, COL_NM_EBAY_ID });
        }

        protected void AddListingToFolder(DataRowView dr, long listingID, FolderTypeEnum folderType)
        {
            // Uses Folder Names when it is non-blank and falls back to Folder Name otherwise;
            // either is treated as a comma-separated list. A row with neither value does nothing.
            string folderNames = GetFolderNames(dr);
            if (string.IsNullOrWhiteSpace(folderNames))
            {
                folderNames = GetFolderName(dr);
            }
            AddListingToFolders(folderNames, listingID, folderType);
        }

        protected static void AddListingToFolders(string folderNamesAsCSV, long listingID, FolderTypeEnum folderType)
        {
            if (string.IsNullOrWhiteSpace(folderNamesAsCSV))
            {
                return;
            }
            // Splits on commas and drops empty pieces, so "A,,B" files the listing into A and B.
            // Pieces are not trimmed, so "A, B" passes " B" on with its leading space.
            // Whitespace-only pieces are skipped by AddListingToFolder.
            string[] folderNames = folderNamesAsCSV.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            foreach (string folderName in folderNames)
            {
                AddListingToFolder(folderName, listingID, folderType);
            }
        }

        protected static void AddListingToFolder(string folderName, long listingID, FolderTypeEnum folderType)
        {
            // Finds the folder of this type by title, creating it when none exists, and then
            // records the listing in it. A null lookup result ends the call with nothing done.
            // When several rows come back, the first is used.
            if (string.IsNullOrWhiteSpace(folderName))
            {
                return;
            }

            //Check if exists and create if not
            DataTable dtFolders = DbManager.GetFolderByTitle(folderType, folderName, null, null);
            if (dtFolders == null)
            {
                return;
            }
            DataRow drFolder = null;
            long folderID = 0;
            bool newFolder = false;
            if (dtFolders.Rows.Count > 0)
            {
                drFolder = dtFolders.Rows[0];
            }
            else
            {
                // A new folder is saved as a user folder, neither system nor rule-based, with
                // display order 0 and a UTC creation time. It is saved before FolderID is read,
                // because the ID is taken from this same row right after.
                newFolder = true;
                drFolder = dtFolders.NewRow();
                drFolder[COL_NM_TITLE] = folderName;
                drFolder["FolderType"] = folderType.ToString();
                drFolder["IsSystem"] = false;
                drFolder["IsRuleBased"] = false;
                drFolder["DisplayOrder"] = 0;
                drFolder["DateCreated"] = DateTime.UtcNow;
                dtFolders.Rows.Add(drFolder);
                DbManager.SaveChanges(dtFolders, TableNamesEnum.Folders.ToString(), null, null, "FolderID");
            }
            folderID = Convert.ToInt64(drFolder["FolderID"]);

            // The selection statements of a new folder refer to its own ID, which exists only
            // after the first save, hence the second save. For example, ID 57 gives
            // "<prefix>.FolderID = 57", where the prefix is whatever GetTablePrefix returns for
            // listing templates.
            if (newFolder)
            {
                string tablePrefix = BaseSQLServerDatabaseManagerType.GetTablePrefix(TableNamesEnum.ListingTemplates);
                drFolder["SQLStatement"] = tablePrefix + ".FolderID = " + folderID;
                drFolder["CountSQLStatement"] = tablePrefix + ".FolderID = " + folderID;
                DbManager.SaveChanges(dtFolders, TableNamesEnum.Folders.ToString(), null, null, "FolderID");
            }

            // Only positive listing IDs get a membership row, so passing 0 just makes sure the
            // folder exists. The FolderID = -1 filter only supplies the FolderContents table for
            // the new row, which links the listing with the LI content type.
            if (listingID > 0)
            {
                //Create a Folder Content row
                string whereClause = "FolderID = -1";
                DataTable dtFolderContents = DbManager.GetEmptyDataTable(TableNamesEnum.FolderContents, whereClause, null, null);
                DataRow drFolderContent = dtFolderContents.NewRow();
                drFolderContent["FolderID"] = folderID;
                drFolderContent["ContentID"] = listingID;
                drFolderContent["ContentType"] = ContentTypeEnum.LI.ToString();
                dtFolderContents.Rows.Add(drFolderContent);
                DbManager.SaveChanges(dtFolderContents, TableNamesEnum.FolderContents.ToString(), null, null, "");
            }
        }

        protected bool IseBayUserIDValid(string eBayUserID, out string errorMessage)
        {
            // On success errorMessage is the empty string, not null. A blank ID is rejected before
            // any lookup, and the lookup uses the seller accounts cached at construction.
            errorMessage = string.Empty;

            if (string.IsNullOrWhiteSpace(eBayUserID))
            {
                errorMessage = "eBay User ID cannot be left blank";
                return false;
            }

            DataRow drSellerAccount = DbManager.GetSellerAccountDataRow(dtSellerAccounts, eBayUserID);
            if (drSellerAccount == null)
            {
                errorMessage = "eBay User ID is invalid";
                return false;
            }

            return true;
        }

        protected DateTime? GetValueAsDateTime(GenericParser parser, string columnName, out string errorMessage)
        {
            // An absent column or a blank cell gives null with no message. Otherwise
            // Convert.ToDateTime parses the trimmed text with the current culture, so the order of
            // day and month follows the machine's settings. A failure gives a message prefixed
            // with the column name and a null result.
            errorMessage = null;
            DateTime? dt = null;
            if (parser.GetColumnIndex(columnName) == -1)
                return dt;

            try
            {
                string val = parser[columnName];
                if (!string.IsNullOrWhiteSpace(val))
                {
                    dt = Convert.ToDateTime(val.Trim());//NOTE: no RegEx used <= hope to find a way of NOT overwriting the UTC Kind attribute.
                    DateTime.SpecifyKind(dt.Value, DateTimeKind.Local);
                }
            }
            catch (Exception ex)
            {
                errorMessage = columnName + ": " + ex.Message;
            }
            return dt;
        }

        //This function reluctant fells to accomodate backward compatibility
        protected DateTime? GetValueAsDateTime(GenericParser parser, List<string> columnNames, out string errorMessage)
        {
            // Alias form of the date reader: the first present spelling is parsed, and a failure
            // names it in the message.
            errorMessage = null;
            if (columnNames == null)
                return null;

            DateTime? result = null;
            foreach (string each in columnNames)
            {
                if (parser.GetColumnIndex(each) == -1)
                    continue;

                try
                {
                    string val = parser[each];
                    if (!string.IsNullOrWhiteSpace(val))
                    {
                        result = Convert.ToDateTime(val.Trim());//NOTE: no RegEx used <= hope to find a way of NOT overwriting the UTC Kind attribute.
                        DateTime.SpecifyKind(result.Value, DateTimeKind.Local);
                    }
                }
                catch (Exception ex)
                {
                    errorMessage = each + ": " + ex.Message;
                }
                break;
            }
            return result;
        }

        protected bool? GetAutoList(GenericParser parser, out string errorMessage)
        {
            // Both AutoList spellings are read as booleans, so this parser form accepts 0 and 1 as
            // well as true and false.
            return GetValueAsBool(parser, new List<string> { COL_NM_AUTOLIST, COL_NM_AUTO_LIST }, out errorMessage);
        }

        protected bool? GetAutoList(DataRowView dr, out string errorMessage)
        {
            return GetValueAsBool(dr, new List<string> { COL_NM_AUTOLIST, COL_NM_AUTO_LIST }, out errorMessage);
        }

        protected string GetRelistRuleName(GenericParser parser)
        {
            // The spaced spelling of the relist rule name is tried before the unspaced one.
            return GetValue(parser, new List<string> { COL_NM_RELIST_RULE_NAME, COL_NM_RELISTRULENAME });
        }

        protected string GetRelistRuleName(DataRowView dr)
        {
            return GetValue(dr, new List<string> { COL_NM_RELIST_RULE_NAME, COL_NM_RELISTRULENAME });
        }

        protected string GetAmznTitle(GenericParser parser)
        {
            // The Amazon fields are single-spelling text reads with the usual blank and tilde
            // rules. There is one getter pair for the title, the description and each bullet,
            // platinum and keyword slot.
            return GetValue(parser, new List<string> { COL_NM_AMZN_TITLE });
        }

        protected string GetAmznTitle(DataRowView dr)
        {
            return GetValue(dr, new List<string> { COL_NM_AMZN_TITLE });
        }

        protected string GetAmznDescription(GenericParser parser)
        {
            return GetValue(parser, new List<string> { COL_NM_AMZN_DESCRIPTION });
        }

        protected string GetAmznDescription(DataRowView dr)
        {
            return GetValue(dr, new List<string> { COL_NM_AMZN_DESCRIPTION });
        }

        protected string GetAmznBullet1(GenericParser parser)
        {
            return GetValue(parser, new List<string> { COL_NM_AMZN_BULLET1 });
        }

        protected string GetAmznBullet1(DataRowView dr)
        {
            return GetValue(dr, new List<string> { COL_NM_AMZN_BULLET1 });
        }

        protected string GetAmznBullet2(GenericParser parser)
        {
            return GetValue(parser, new List<string> { COL_NM_AMZN_BULLET2 });
        }

        protected string GetAmznBullet2(DataRowView dr)
        {
            return GetValue(dr, new List<string> { COL_NM_AMZN_BULLET2 });
        }

        protected string GetAmznBullet3(GenericParser parser)
        {
            return GetValue(parser, new List<string> { COL_NM_AMZN_BULLET3 });
        }

        protected string GetAmznBullet3(DataRowView dr)
        {
            return GetValue(dr, new List<string> { COL_NM_AMZN_BULLET3 });
        }

        protected string GetAmznBullet4(GenericParser parser)
        {
            return GetValue(parser, new List<string> { COL_NM_AMZN_BULLET4 });
        }

        protected string GetAmznBullet4(DataRowView dr)
        {
            return GetValue(dr, new List<string> { COL_NM_AMZN_BULLET4 });
        }

        protected string GetAmznBullet5(GenericParser parser)
        {
            return GetValue(parser, new List<string> { COL_NM_AMZN_BULLET5 });
        }

        protected string GetAmznBullet5(DataRowView dr)
        {
            return GetValue(dr, new List<string> { COL_NM_AMZN_BULLET5 });
        }

        protected string GetAmznPlatinum1(GenericParser parser)
        {
            return GetValue(parser, new List<string> { COL_NM_AMZN_PLATINUM1 });
        }

        protected string GetAmznPlatinum1(DataRowView dr)
        {
            return GetValue(dr, new List<string> { COL_NM_AMZN_PLATINUM1 });
        }

        protected string GetAmznPlatinum2(GenericParser parser)
        {
            return GetValue(parser, new List<string> { COL_NM_AMZN_PLATINUM2 });
        }

        protected string GetAmznPlatinum2(DataRowView dr)
        {
            return GetValue(dr, new List<string> { COL_NM_AMZN_PLATINUM2 });
        }

        protected string GetAmznPlatinum3(GenericParser parser)
        {
            return GetValue(parser, new List<string> { COL_NM_AMZN_PLATINUM3 });
        }

        protected string GetAmznPlatinum3(DataRowView dr)
        {
            return GetValue(dr, new List<string> { COL_NM_AMZN_PLATINUM3 });
        }

        protected string GetAmznPlatinum4(GenericParser parser)
        {
            return GetValue(parser, new List<string> { COL_NM_AMZN_PLATINUM4 });
        }

        protected string GetAmznPlatinum4(DataRowView dr)
        {
            return GetValue(dr, new List<string> { COL_NM_AMZN_PLATINUM4 });
        }

        protected string GetAmznPlatinum5(GenericParser parser)
        {
            return GetValue(parser, new List<string> { COL_NM_AMZN_PLATINUM5 });
        }

        protected string GetAmznPlatinum5(DataRowView dr)
        {
            return GetValue(dr, new List<string> { COL_NM_AMZN_PLATINUM5 });
        }

        protected string GetAmznKeyword1(GenericParser parser)
        {
            return GetValue(parser, new List<string> { COL_NM_AMZN_KEYWORD1 });
        }

        protected string GetAmznKeyword1(DataRowView dr)
        {
            return GetValue(dr, new List<string> { COL_NM_AMZN_KEYWORD1 });
        }

        protected string GetAmznKeyword2(GenericParser parser)
        {
            return GetValue(parser, new List<string> { COL_NM_AMZN_KEYWORD2 });
        }

        protected string GetAmznKeyword2(DataRowView dr)
        {
            return GetValue(dr, new List<string> { COL_NM_AMZN_KEYWORD2 });
        }

        protected string GetAmznKeyword3(GenericParser parser)
        {
            return GetValue(parser, new List<string> { COL_NM_AMZN_KEYWORD3 });
        }

        protected string GetAmznKeyword3(DataRowView dr)
        {
            return GetValue(dr, new List<string> { COL_NM_AMZN_KEYWORD3 });
        }

        protected string GetAmznKeyword4(GenericParser parser)
        {
            return GetValue(parser, new List<string> { COL_NM_AMZN_KEYWORD4 });
        }

        protected string GetAmznKeyword4(DataRowView dr)
        {
            return GetValue(dr, new List<string> { COL_NM_AMZN_KEYWORD4 });
        }

        protected string GetAmznKeyword5(GenericParser parser)
        {
            return GetValue(parser, new List<string> { COL_NM_AMZN_KEYWORD5 });
        }

        protected string GetAmznKeyword5(DataRowView dr)
        {
            return GetValue(dr, new List<string> { COL_NM_AMZN_KEYWORD5 });
        }

        protected string GetAmznGenericKeywords(GenericParser parser)
        {
            return GetValue(parser, new List<string> { COL_NM_AMZN_GENERIC_KEYWORDS });
        }

        protected string GetAmznGenericKeywords(DataRowView dr)
        {
            return GetValue(dr, new List<string> { COL_NM_AMZN_GENERIC_KEYWORDS });
        }

        protected decimal? GetVATPerecnt(GenericParser parser, out string errorMessage)
        {
            // Four spellings, including the two VAT% forms, parsed as decimal.
            return GetValueAsDecimal(parser, new List<string> { COL_NM_VATPERCENT, COL_NM_VAT_PERCENT, COL_NM_VATPERCENTSYMBOL, COL_NM_VAT_PERCENT_SYMBOL }, out errorMessage);
        }

        protected decimal? GetVATPerecnt(DataRowView dr, out string errorMessage)
        {
            return GetValueAsDecimal(dr, new List<string> { COL_NM_VATPERCENT, COL_NM_VAT_PERCENT, COL_NM_VATPERCENTSYMBOL, COL_NM_VAT_PERCENT_SYMBOL }, out errorMessage);
        }

        protected string GetCountry(GenericParser parser)
        {
            // Country is tried before Location - Country.
            return GetValue(parser, new List<string> { COL_NM_COUNTRY, COL_NM_LOCATION_DASH_COUNTRY });
        }

        protected string GetCountry(DataRowView dr)
        {
            return GetValue(dr, new List<string> { COL_NM_COUNTRY, COL_NM_LOCATION_DASH_COUNTRY });
        }

        protected string GetLocation(GenericParser parser)
        {
            // Location is tried before Location - City/State.
            return GetValue(parser, new List<string> { COL_NM_LOCATION, COL_NM_LOCATION_CITY_SLASH_STATE });
        }

        protected string GetLocation(DataRowView dr)
        {
            return GetValue(dr, new List<string> { COL_NM_LOCATION, COL_NM_LOCATION_CITY_SLASH_STATE });
        }

        protected string GetPostalCode(GenericParser parser)
        {
            // The unspaced PostalCode is tried first, then Postal Code, then ShipFromZipCode.
            return GetValue(parser, new List<string> { COL_NM_POSTALCODE, COL_NM_POSTAL_CODE, COL_NM_SHIPFROMZIPCODE });
        }

        protected string GetPostalCode(DataRowView dr)
        {
            return GetValue(dr, new List<string> { COL_NM_POSTALCODE, COL_NM_POSTAL_CODE, COL_NM_SHIPFROMZIPCODE });
        }

        //Products
        protected void GetCompatibilities(GenericParser parser, CreateListingViewModel clvm)
        {
            // Turns the Fitments cell into rows of the listing's compatibilities table. Nothing
            // happens when the cell is blank or the listing view model has no compatibilities view
            // model. The cell must be well-formed XML; LoadXml throws XmlException otherwise, and
            // this method does not catch it.
            string fitment = GetFitments(parser);
            if (string.IsNullOrWhiteSpace(fitment))
            {
                return;
            }

            if (clvm.ListingCompatibilitiesBaseViewModelObj == null)
            {
                return;
            }

            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(fitment);
            DataTable dtCompatibilities = clvm.ListingCompatibilitiesBaseViewModelObj.CompatibilitiesInUse.Table;
            // Every Compatibility element in the document becomes one new row with CompatibilityID
            // 0. A CompatibilityNotes child fills the Notes column. Every other child must contain
            // Name and Value elements, and its value is stored only when the table has a column of
            // that name. For example, Name Size with Value Large sets the Size column if it exists
            // and is dropped otherwise.
            foreach (XmlElement eachCompat in xmlDoc.GetElementsByTagName("Compatibility"))
            {
                DataRow drComapatibility = dtCompatibilities.NewRow();
                drComapatibility[CompatibilityDisplayNamesEnum.CompatibilityID.ToString()] = 0;
                foreach (XmlElement each in eachCompat.ChildNodes)
                {
                    if (each.Name == "CompatibilityNotes")
                    {
                        string colValue = each.InnerText;
                        drComapatibility[COL_NM_NOTES] = colValue;
                    }
                    else
                    {
                        string colName = each["Name"].InnerText;
                        string colValue = each["Value"].InnerText;
                        if (dtCompatibilities.Columns.Contains(colName))
                        {
                            drComapatibility[colName] = colValue;
                        }
                    }
                }
                dtCompatibilities.Rows.Add(drComapatibility);
            }
        }

        //Products
        protected void GetVariations(GenericParser parser, CreateListingViewModel clvm)
        {
            // Rebuilds a variation listing from the Variations XML cell in three steps. It
            // registers each variation specific name with the variations view model, runs its
            // create-or-update command, then adds one row per Variation element. A blank cell does
            // nothing, and malformed XML throws from LoadXml.
            string variations = GetVariations(parser);
            if (string.IsNullOrWhiteSpace(variations))
            {
                return;
            }

            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(variations);

            HashSet<string> distinctVariationItemSpecific = new HashSet<string>();
            // Names are gathered from the first Variation element only, because the loop breaks
            // after it. That element's VariationSpecifics children therefore decide which
            // specifics are registered.
            foreach (XmlElement eachVariation in xmlDoc.GetElementsByTagName("Variation"))
            {
                XmlElement eleVariationSpecifics = eachVariation[COL_NM_VARIATIONSPECIFICS];

                foreach (XmlElement each in eleVariationSpecifics.ChildNodes)
                {
                    string variationItemSpecificName = each["Name"].InnerText;
                    if (!distinctVariationItemSpecific.Contains(variationItemSpecificName))
                    {
                        distinctVariationItemSpecific.Add(variationItemSpecificName);
                    }
                }
                break;
            }

            foreach (string each in distinctVariationItemSpecific)
            {
                // An item specific the view model already knows is reused. Otherwise a
                // user-created custom specific is made for the selected site and category, with
                // zero minimum and maximum values and an empty value list, and added to the
                // available specifics. Either way it is flagged as in use by variations.
                ItemSpecificsDOType isDO = clvm.VariationsViewModelObj.FindItemSpecificsDataObjectByName(each);
                if (isDO == null)
                {
                    isDO = new ItemSpecificsDOType();
                    isDO.SiteID = clvm.SelectCategoryViewModelObj.GetSite();
                    isDO.CategoryID = clvm.SelectCategoryViewModelObj.SelectedCategoryID;
                    isDO.Name = each;
                    isDO.MinValues = 0;
                    isDO.MaxValues = 0;
                    isDO.SelectionMode = eBayAPIManager.ebaySvc.SelectionModeCodeType.Custom.ToString();
                    isDO.ValueType = eBayAPIManager.ebaySvc.ValueTypeCodeType.Custom.ToString();
                    isDO.IsUserCreated = true;
                    isDO.IsInUseByVariations = true;
                    //No predefined values. Empty
                    string whereClause = "SiteID = NULL";
                    DataTable dtItemSpecificValues = DbManager.GetEmptyDataTable(TableNamesEnum.eBayCategorySpecificsValues, whereClause, null, null);
                    isDO.ValuesAvailable = dtItemSpecificValues.AsDataView();

                    clvm.VariationsViewModelObj.GetAvailableItemSpecifics().Add(isDO);
                }
                isDO.IsInUseByVariations = true;
            }

            // The command runs synchronously on this thread before AvailableVariations is read.
            // The rows added below write into columns named after the specifics, so those columns
            // must exist when the loop starts.
            clvm.VariationsViewModelObj.CreateOrUpdateVariationsCommand.ExecuteInCallingThread(null);
            DataTable dtAvailableVariations = clvm.VariationsViewModelObj.AvailableVariations.Table;
            foreach (XmlElement eachVariation in xmlDoc.GetElementsByTagName("Variation"))
            {
                DataRow drVariation = dtAvailableVariations.NewRow();

                string colValueSKU = eachVariation[COL_NM_SKU].InnerText;
                string colValueStartPrice = eachVariation[COL_NM_STARTPRICE].InnerText;
                string colValueAvailableQuantity = eachVariation[COL_NM_QUANTITY].InnerText;
                string colValueUpc = eachVariation[COL_NM_UPC].InnerText;
                string colValueProductCOP = eachVariation["SYS_SKU"].InnerText;
                string colValueSource = eachVariation["Flags"].InnerText;

                drVariation[COL_NM_SKU] = colValueSKU;//SKU
                drVariation[COL_NM_PRICE] = Convert.ToDouble(colValueStartPrice);//Price
                drVariation[COL_NM_QUANTITY] = Convert.ToInt64(colValueAvailableQuantity);//Available quantity
                drVariation[COL_NM_UPC] = colValueUpc;//UPC

                // Each specific's Value goes into the column named by its Name; Name Color with
                // Value Red sets this row's Color column.
                XmlElement eleVariationSpecifics = eachVariation[COL_NM_VARIATIONSPECIFICS];
                foreach (XmlElement each in eleVariationSpecifics.ChildNodes)
                {
                    string colName = each["Name"].InnerText;
                    string colValue = each["Value"].InnerText;

                    drVariation[colName] = colValue;
                }
                dtAvailableVariations.Rows.Add(drVariation);
            }
        }

        protected long? GetItemID(DataRowView dr, out string errorMessage)
        {
            errorMessage = null;
            // Reads the item ID as a long from ItemID, or from Item ID when ItemID is not a
            // column.
            return GetValueAsLong(dr, new List<string> { COL_NM_TL_ITEMID, COL_NM_TL_ITEM_ID }, out errorMessage);
        }
        #endregion
        #endregion

        #region Private methods
        private void RefreshCSVLayout()
        {
            // Runs the rebuild on the thread pool so that the setters calling this return at once.
            // Each call starts its own run, and nothing here waits for or cancels an earlier one.
            Task.Run(() =>
            {
                RefreshCSVLayoutInBG();
            });
        }

        private void RefreshCSVLayoutInBG()
        {
            // The preview and message are cleared first, so the old table is not left showing
            // while a new one is built. The finally block then publishes whatever was built: null
            // when there is no file name or encoding, or when a failure comes before the first
            // row.
            DataTable newCSVLayout = null;
            CSVLayout = null;
            Message = null;
            try
            {
                if (string.IsNullOrWhiteSpace(CSVFilename))
                {
                    return;
                }

                if (SelectedEncoding == null)
                {
                    return;
                }
                // Shown while the file is read. When a table results, the finally block replaces
                // it with the hint.
                Message = new InfoMessageType("Generating Preview. Please stand by...");

                // Ten is the number of preview rows. The header row is read with the first row of
                // data, so the first read builds the columns from it and adds its row too.
                int previewRowCount = 10;
                int iRowCount = 0;
                using (GenericParser parser = new GenericParser())
                {
                    try
                    {
                        SetParserProperties(parser);
                        // Read runs before the count test, so the loop ends at end of file or once
                        // ten rows have been added. A file with a header and no data rows leaves
                        // newCSVLayout null.
                        while (parser.Read() && iRowCount < previewRowCount)
                        {
                            UtilsType.DoEvents();
                            iRowCount++;
                            if (iRowCount == 1)
                            {
                                newCSVLayout = CreateEmptyDataTable(parser);
                            }
                            DataRow row = newCSVLayout.NewRow();
                            for (int i = 0; i < parser.ColumnCount; i++)
                            {
                                // Cells are copied by position into columns that
                                // CreateEmptyDataTable created in the same order.
                                row[i] = parser[i];
                            }
                            newCSVLayout.Rows.Add(row);
                        }
                    }
                    catch (Exception ex)
                    {
                        // A read error shows its text as the message and stops reading; rows
                        // already copied stay in newCSVLayout for the finally block.
                        Message = new ErrorMessageType(ex.Message);
                        return;
                    }
                }
            }
            finally
            {
                // Runs on every exit path. It clears the columns of any layout still assigned,
                // then assigns the new table through the property, which shows the preview when
                // the table is not null.
                if (this.CSVLayout != null)
                {
                    this.CSVLayout.Columns.Clear();
                }
                this.CSVLayout = newCSVLayout;
                if (this.CSVLayout != null)
                {
                    Message = new InfoMessageType("If the Preview does not appear right, try a different file origin.");
                }
            }
        }

        private DataTable CreateEmptyDataTable(GenericParser parser)
        {
            // Creates one untyped column per header name, in header order, so row[i] lines up with
            // parser[i]. DataTable throws when two columns share a name, and the preview's catch
            // reports that as its error message.
            DataTable dt = new DataTable();
            for (int i = 0; i < parser.ColumnCount; i++)
            {
                dt.Columns.Add(new DataColumn(parser.GetColumnName(i)));
            }
            return dt;
        }
        #endregion
    }
}
