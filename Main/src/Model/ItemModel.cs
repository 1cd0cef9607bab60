/*
 * Holds one item's listing data as plain internal fields and has no behavior of its own, so code
 * in the same assembly fills and reads it directly. The constructor sets nothing: reference and
 * nullable fields start as null, and the three profile IDs start at zero. The nullable value
 * fields let a caller tell a value that was never set apart from an explicit zero or false.
 */
using System.Collections.Generic;
using System.Windows;
using Common;
using Main.DataObject;
using Amazon;

namespace Main.Model
{
    /// <summary>
    /// Not derived from BaseModel, so it has no shared model base behavior.
    /// </summary>
    public class ItemModel
    {
        #region Attributes

        internal string eBayUserID;
        internal eBayAPIManager.ebaySvc.SiteCodeType SiteCode;
        internal string PrimaryCategoryID,
                        SecondaryCategoryID,
                        VisitorCounter,
                        galleryType;
        internal long? storeCategoryID,
                        storeCategoryID2;
        internal string productTitle,
                        subTitle;
        internal long? descriptionTemplateID;
        internal string description,
                        conditionDescription;
        /// <summary>
        /// These three IDs are not nullable; 0 is the value they hold until something assigns a
        /// profile.
        /// </summary>
        internal long selectedPaymentProfileID = 0;
        internal long selectedShippingProfileID = 0;
        internal long selectedReturnProfileID = 0;
        internal int? lotSize;
        internal decimal? averageUnitCost;
        internal eBayAPIManager.ebaySvc.MeasurementSystemCodeType measurementSystem;
        /// <summary>
        /// Package dimensions and weight carry no unit of their own, so they are read together with
        /// measurementSystem; each stays null until a value is mapped.
        /// </summary>
        internal decimal? 
                         mappedPackageLength, 
                         mappedPackageWidth,
                         mappedPackageHeight;
        internal decimal? mappedWeightMajor,
                           mappedWeightMinor;
        internal string sku,
                        UPC,
                        ISBN,
                        ISBN_13,
                        EAN,
                        ASIN,
                        Brand,
                        MPN,
                        storageLocationBin;
        /// <summary>
        /// Null until assigned, since the constructor does not create the list.
        /// </summary>
        internal List<string> pictures;
        internal long? consignorID,
                        consignorPolicyID;

        internal int? quantityAvailable;
        internal string listingType,
                        currency;
        internal double? price,
                        binPrice,
                        reservePrice;
        internal decimal? vatPercent;
        internal string duration;
        internal bool? enableBestOffer;
        internal double? bestOfferAutoAcceptAmount,
                        bestOfferAutoDeclineAmount;
        internal bool? useTaxTable;
        internal bool? privateListing;
        internal long? storageLocationID;
        internal bool? isInventoryTrackingMethodSetToSKU;
        internal string condition;

        /// <summary>
        /// Maps each specific's name to a list of values, so one name can carry several values;
        /// null until assigned.
        /// </summary>
        internal Dictionary<string, List<string>> ItemSpecifics;
        /// <summary>
        /// Kept as a single string, unlike ItemSpecifics; its format is not set here.
        /// </summary>
        internal string CFNamesAndValues;
        #endregion
        #region Constructors

        /// <summary>
        /// default constructor
        /// </summary>
        public ItemModel()
        { }
        #endregion
    }
}
