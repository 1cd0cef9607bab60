/*
 * Stores a marketplace listing and its related records in database tables by reading, changing and
 * writing back DataTable rows. Each save selects the existing rows for a key into a DataTable,
 * takes the matching row or builds a new one, copies values in through SetFieldValue, and passes
 * the table to SaveChanges. SaveListing keys on eBayItemID and, on success, writes the row's
 * ListingID back onto the listing object, and the other savers take that ID as their listingID, so
 * it has to run first. The overloads with an out MySqlResponseType wrap an inner saver with
 * exception handling and performance data, and return false when an exception was caught. Every
 * query and save receives the same connection and transaction, so the related writes can share one
 * transaction.
 */
using Common.DataObject;
using eBayAPIManager.ebaySvc;
using Main.DataObject;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

namespace Main.DatabaseManager
{
    public abstract partial class BaseSQLServerDatabaseManagerType
    {
        /// <summary>
        /// Inserts or updates the single Listing row for the listing's eBayItemID. It returns false
        /// when the select gives no table or SaveChanges fails, and true after a successful save
        /// once ListingID has been copied to eBayListingDO. productDO is read only for its
        /// TrackInventory flag.
        /// </summary>
        private bool SaveListing(eBayListingDOType eBayListingDO, ProductDOType productDO, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            bool retValue = true;

            // The lookup key is eBayItemID, so a listing maps to one row per item ID. If several
            // rows match, only Rows[0] is changed.
            string sql = "SELECT * FROM " + TableNamesEnum.Listing + " WHERE eBayItemID = @p1";
            DbParameter[] dbParameters = this.GetDbParameters(1);
            dbParameters[0].Value = eBayListingDO.eBayItemID;
            DataTable listingDT = this.ExecuteSelectSQL(sql, dbParameters, dbConnection, dbTransaction);
            DataRow listingDR = null;
            bool isNewRow = false;
            // A null table leaves nothing to build a row from, so the method reports failure
            // before touching any data.
            if (listingDT == null)
            {
                return false;
            }
            // When no row matches, the new row comes from the selected table, so it has the same
            // columns. eBayItemID is set only here because a loaded row already carries it.
            if (listingDT == null || listingDT.Rows.Count == 0)
            {
                // The new row stays detached until Rows.Add in the insert branch further down,
                // after every field has been set.
                listingDR = listingDT.NewRow();
                isNewRow = true;
                listingDR["eBayItemID"] = eBayListingDO.eBayItemID;
            }
            else
            {
                listingDR = listingDT.Rows[0];
            }

            this.SetFieldValue(listingDR, "Title", eBayListingDO.Title);
            this.SetFieldValue(listingDR, "ListingStatus", (eBayListingDO.ListingStatus == null ? null : eBayListingDO.ListingStatus));

            // Site is stored as the text that ToString produces, not as a numeric value.
            this.SetFieldValue(listingDR, "Site", eBayListingDO.Site.ToString());

            //this is a performance enhancement so we do not have to execute category search for every category.
            string _latestMappedCategory = eBayListingDO.PrimaryCategoryId;
            // Each of the three category IDs is translated with GetLatestMappedCategory for the
            // listing's Site only when it is non-blank. A null, empty or whitespace ID skips the
            // lookup and is written unchanged. For example, a PrimaryCategoryId of "  " is stored
            // as "  " and costs no query.
            if (!string.IsNullOrWhiteSpace(_latestMappedCategory))
            {
                //it can be empty if we set it in the main listing screen
                _latestMappedCategory = this.GetLatestMappedCategory(eBayListingDO.Site, _latestMappedCategory, dbConnection, dbTransaction);
            }
            this.SetFieldValue(listingDR, "PrimaryCategoryID", _latestMappedCategory);

            // The same local is reassigned before each check, so no value from the primary
            // category carries over into the secondary or free added category.
            _latestMappedCategory = eBayListingDO.SecondaryCategory_CategoryID;
            if (!string.IsNullOrWhiteSpace(_latestMappedCategory))
            {
                //it can be empty if we set it in the main listing screen
                _latestMappedCategory = this.GetLatestMappedCategory(eBayListingDO.Site, _latestMappedCategory, dbConnection, dbTransaction);
            }
            this.SetFieldValue(listingDR, "SecondaryCategory_CategoryID", _latestMappedCategory);

            _latestMappedCategory = eBayListingDO.FreeAddedCategory_CategoryID;
            if (!string.IsNullOrWhiteSpace(_latestMappedCategory))
            {
                //it can be empty if we set it in the main listing screen
                _latestMappedCategory = this.GetLatestMappedCategory(eBayListingDO.Site, _latestMappedCategory, dbConnection, dbTransaction);
            }
            this.SetFieldValue(listingDR, "FreeAddedCategory_CategoryID", _latestMappedCategory);


            // A listing type of Chinese is stored as Auction, and any other text is stored as
            // given. A null type becomes an empty string, so this column never receives null from
            // this step.
            if (eBayListingDO.ListingType != null)
            {
                if (eBayListingDO.ListingType == ListingTypeCodeType.Chinese.ToString())
                {
                    this.SetFieldValue(listingDR, "ListingType", ListingTypeCodeType.Auction.ToString());

                }
                else
                {
                    this.SetFieldValue(listingDR, "ListingType", eBayListingDO.ListingType);

                }

            }
            else
            {
                this.SetFieldValue(listingDR, "ListingType", string.Empty);
            }
            this.SetFieldValue(listingDR, "ListingDuration", (eBayListingDO.ListingDuration == null ? null : eBayListingDO.ListingDuration));
            this.SetFieldValue(listingDR, "Quantity", (eBayListingDO.Quantity == null ? null : eBayListingDO.Quantity));
            this.SetFieldValue(listingDR, "QuantitySold", (eBayListingDO.QuantitySold == null ? null : eBayListingDO.QuantitySold));
            // QuantityAvailable is Quantity minus QuantitySold, with each null counted as zero.
            // For example, 10 and 3 give 7, and null and 2 give -2. No clamp keeps the result from
            // going negative.
            int _quantityAvailable = 0;
            if (eBayListingDO.Quantity != null)
            {
                _quantityAvailable = eBayListingDO.Quantity.Value;
            }
            if (eBayListingDO.QuantitySold != null)
            {
                _quantityAvailable = _quantityAvailable - eBayListingDO.QuantitySold.Value;
            }
            this.SetFieldValue(listingDR, "QuantityAvailable", _quantityAvailable);

            this.SetFieldValue(listingDR, "Country", (eBayListingDO.Country == null ? null : eBayListingDO.Country));
            this.SetFieldValue(listingDR, "Currency", (eBayListingDO.Currency == null ? null : eBayListingDO.Currency));
            // For these price and count fields a null becomes 0, so the columns hold zero instead
            // of an empty value. BestOfferStatus is passed through as it is.
            this.SetFieldValue(listingDR, "StartPrice", (eBayListingDO.StartPrice == null ? 0 : eBayListingDO.StartPrice));
            this.SetFieldValue(listingDR, "CurrentPrice", (eBayListingDO.CurrentPrice == null ? 0 : eBayListingDO.CurrentPrice));
            this.SetFieldValue(listingDR, "ConvertedCurrentPrice", (eBayListingDO.ConvertedCurrentPrice == null ? 0 : eBayListingDO.ConvertedCurrentPrice));
            this.SetFieldValue(listingDR, "BuyItNowPrice", (eBayListingDO.BuyItNowPrice == null ? 0 : eBayListingDO.BuyItNowPrice));
            this.SetFieldValue(listingDR, "ReservePrice", (eBayListingDO.ReservePrice == null ? 0 : eBayListingDO.ReservePrice));
            this.SetFieldValue(listingDR, "BestOfferAmount", (eBayListingDO.BestOfferAmount == null ? 0 : eBayListingDO.BestOfferAmount));
            this.SetFieldValue(listingDR, "TotaleBayFees", (eBayListingDO.TotaleBayFees == null ? 0 : eBayListingDO.TotaleBayFees));
            this.SetFieldValue(listingDR, "MaxBid", (eBayListingDO.MaxBid == null ? 0 : eBayListingDO.MaxBid));
            this.SetFieldValue(listingDR, "BestOfferAutoAcceptPrice", (eBayListingDO.BestOfferAutoAcceptPrice == null ? 0 : eBayListingDO.BestOfferAutoAcceptPrice));
            this.SetFieldValue(listingDR, "MinimumBestOfferPrice", (eBayListingDO.MinimumBestOfferPrice == null ? 0 : eBayListingDO.MinimumBestOfferPrice));
            this.SetFieldValue(listingDR, "BestOfferCount", (eBayListingDO.BestOfferCount == null ? 0 : eBayListingDO.BestOfferCount));
            this.SetFieldValue(listingDR, "BestOfferStatus", eBayListingDO.BestOfferStatus);
            this.SetFieldValue(listingDR, "TotalQuestionCount", (eBayListingDO.TotalQuestionCount == null ? 0 : eBayListingDO.TotalQuestionCount));
            this.SetFieldValue(listingDR, "WatchCount", (eBayListingDO.WatchCount == null ? 0 : eBayListingDO.WatchCount));
            // A scheduled listing resets both scheduling result columns to empty strings, so
            // earlier processing and error marks are cleared. Without a ScheduleTime, all three
            // columns keep what the row already held.
            if (eBayListingDO.ScheduleTime != null)
            {
                this.SetFieldValue(listingDR, "ScheduleTime", eBayListingDO.ScheduleTime.Value);
                this.SetFieldValue(listingDR, "WLScheduleProcessedOn", string.Empty);
                this.SetFieldValue(listingDR, "WLSchedulingError", string.Empty);
            }
            this.SetFieldValue(listingDR, "StartTime", eBayListingDO.StartTime);
            this.SetFieldValue(listingDR, "EndTime", eBayListingDO.EndTime);


            this.SetFieldValue(listingDR, "AdminEnded", eBayListingDO.AdminEnded);
            this.SetFieldValue(listingDR, "ApplyShippingDiscount", eBayListingDO.ApplyShippingDiscount);
            this.SetFieldValue(listingDR, "AutoPay", eBayListingDO.AutoPay);
            this.SetFieldValue(listingDR, "BestOfferEnabled", eBayListingDO.BestOfferEnabled);
            this.SetFieldValue(listingDR, "BuyerResponsibleForShipping", eBayListingDO.BuyerResponsibleForShipping);
            this.SetFieldValue(listingDR, "CategoryBasedAttributesPrefill", eBayListingDO.CategoryBasedAttributesPrefill);
            this.SetFieldValue(listingDR, "CategoryMappingAllowed", eBayListingDO.CategoryMappingAllowed);
            this.SetFieldValue(listingDR, "DisableBuyerRequirements", eBayListingDO.DisableBuyerRequirements);
            this.SetFieldValue(listingDR, "GetItFast", eBayListingDO.GetItFast);
            this.SetFieldValue(listingDR, "IntegratedMerchantCreditCardEnabled", eBayListingDO.IntegratedMerchantCreditCardEnabled);
            this.SetFieldValue(listingDR, "ListingDesigner_OptimalPictureSize", eBayListingDO.ListingDesigner_OptimalPictureSize);
            this.SetFieldValue(listingDR, "PrivateListing", eBayListingDO.PrivateListing);
            // ThirdPartyCheckoutIntegration is written as false on every save, whatever the
            // listing object holds.
            this.SetFieldValue(listingDR, "ThirdPartyCheckoutIntegration", false);


            this.SetFieldValue(listingDR, "Adult", eBayListingDO.Adult);
            this.SetFieldValue(listingDR, "BindingAuction", eBayListingDO.BindingAuction);
            this.SetFieldValue(listingDR, "CheckoutEnabled", eBayListingDO.CheckoutEnabled);
            this.SetFieldValue(listingDR, "HasPublicMessages", eBayListingDO.HasPublicMessages);
            this.SetFieldValue(listingDR, "HasReservePrice", eBayListingDO.HasReservePrice);
            this.SetFieldValue(listingDR, "HasUnansweredQuestions", eBayListingDO.HasUnansweredQuestions);
            this.SetFieldValue(listingDR, "PayPerLeadEnabled", eBayListingDO.PayPerLeadEnabled);
            this.SetFieldValue(listingDR, "ReserveMet", eBayListingDO.ReserveMet);
            this.SetFieldValue(listingDR, "SecondChanceEligible", eBayListingDO.SecondChanceEligible);

            this.SetFieldValue(listingDR, "DispatchTimeMax", eBayListingDO.DispatchTimeMax);
            this.SetFieldValue(listingDR, "Location", eBayListingDO.Location);
            this.SetFieldValue(listingDR, "PaymentMethods", eBayListingDO.PaymentMethods);
            this.SetFieldValue(listingDR, "PayPalEmailAddress", eBayListingDO.PayPalEmailAddress);
            this.SetFieldValue(listingDR, "PostalCode", eBayListingDO.PostalCode);
            this.SetFieldValue(listingDR, "ShipToLocations", eBayListingDO.ShipToLocations);
            this.SetFieldValue(listingDR, "ExcludeShipToLocations", eBayListingDO.ExcludeShipToLocations);

            this.SetFieldValue(listingDR, "ConditionDisplayName", eBayListingDO.ConditionDisplayName);
            this.SetFieldValue(listingDR, "ConditionID", eBayListingDO.ConditionID);
            this.SetFieldValue(listingDR, "ApplicationData", eBayListingDO.ApplicationData);
            this.SetFieldValue(listingDR, "GiftIcon", eBayListingDO.GiftIcon);
            this.SetFieldValue(listingDR, "HitCount", eBayListingDO.HitCount);
            this.SetFieldValue(listingDR, "HitCounter", eBayListingDO.HitCounter);
            this.SetFieldValue(listingDR, "ItemPolicyViolation_PolicyID", eBayListingDO.ItemPolicyViolation_PolicyID);
            this.SetFieldValue(listingDR, "ItemPolicyViolation_PolicyText", eBayListingDO.ItemPolicyViolation_PolicyText);
            this.SetFieldValue(listingDR, "ListingDesigner_LayoutID", eBayListingDO.ListingDesigner_LayoutID);
            this.SetFieldValue(listingDR, "ListingDesigner_ThemeID", eBayListingDO.ListingDesigner_ThemeID);
            this.SetFieldValue(listingDR, "ListingEnhancement", eBayListingDO.ListingEnhancement);
            this.SetFieldValue(listingDR, "ListingSubtype2", eBayListingDO.ListingSubtype2);
            this.SetFieldValue(listingDR, "GalleryDuration", eBayListingDO.GalleryDuration);
            this.SetFieldValue(listingDR, "GalleryType", eBayListingDO.GalleryType);
            this.SetFieldValue(listingDR, "PhotoDisplay", eBayListingDO.PhotoDisplay);
            this.SetFieldValue(listingDR, "PictureSource", eBayListingDO.PictureSource);
            this.SetFieldValue(listingDR, "Storefront_StoreCategory2ID", eBayListingDO.Storefront_StoreCategory2ID);
            this.SetFieldValue(listingDR, "Storefront_StoreCategoryID", eBayListingDO.Storefront_StoreCategoryID);
            this.SetFieldValue(listingDR, "Storefront_StoreURL", eBayListingDO.Storefront_StoreURL);
            this.SetFieldValue(listingDR, "PictureVariationSpecificName", eBayListingDO.PictureVariationSpecificName);
            this.SetFieldValue(listingDR, "PictureDetails_GalleryErrorInfo", eBayListingDO.PictureDetails_GalleryErrorInfo);
            this.SetFieldValue(listingDR, "PictureDetails_GalleryStatus", eBayListingDO.PictureDetails_GalleryStatus);
            this.SetFieldValue(listingDR, "RelistedItemID", eBayListingDO.RelistedItemID);
            this.SetFieldValue(listingDR, "ViewItemURL", eBayListingDO.ViewItemURL);
            this.SetFieldValue(listingDR, "BidCount", eBayListingDO.BidCount);
            this.SetFieldValue(listingDR, "LeadCount", eBayListingDO.LeadCount);
            this.SetFieldValue(listingDR, "MinimumToBid", eBayListingDO.MinimumToBid);
            this.SetFieldValue(listingDR, "BTListingID", eBayListingDO.BTListingID);
            this.SetFieldValue(listingDR, "eBayUserID", eBayListingDO.eBayUserID);
            this.SetFieldValue(listingDR, "ProductID", eBayListingDO.ProductID);
            this.SetFieldValue(listingDR, "CharityID", eBayListingDO.CharityID);
            this.SetFieldValue(listingDR, "DonationPercent", eBayListingDO.DonationPercent);

            // The profile IDs are written only when present. On an update a missing value keeps
            // the stored one, and on an insert the column keeps whatever the new row starts with.
            if (eBayListingDO.PaymentProfileID != null)
            {
                this.SetFieldValue(listingDR, "PaymentProfileID", eBayListingDO.PaymentProfileID);
            }
            if (eBayListingDO.ReturnProfileID != null)
            {
                this.SetFieldValue(listingDR, "ReturnProfileID", eBayListingDO.ReturnProfileID);
            }
            if (eBayListingDO.ShippingProfileID != null)
            {
                this.SetFieldValue(listingDR, "ShippingProfileID", eBayListingDO.ShippingProfileID);
            }
            // A StorageLocationID of zero or less is treated as unset and leaves the column
            // untouched. The consignor IDs below follow the same rule but must also be non-null.
            if (eBayListingDO.StorageLocationID > 0)
            {
                this.SetFieldValue(listingDR, "StorageLocationID", eBayListingDO.StorageLocationID);
            }
            if ((eBayListingDO.ConsignorID != null) && (eBayListingDO.ConsignorID > 0))
            {
                this.SetFieldValue(listingDR, "ConsignorID", eBayListingDO.ConsignorID);
            }
            if ((eBayListingDO.ConsignorPolicyID != null) && (eBayListingDO.ConsignorPolicyID > 0))
            {
                this.SetFieldValue(listingDR, "ConsignorPolicyID", eBayListingDO.ConsignorPolicyID);
            }

            this.SetFieldValue(listingDR, "SecondChanceOriginalItemID", eBayListingDO.SecondChanceOriginalItemID);
            this.SetFieldValue(listingDR, "HideFromSearch", eBayListingDO.HideFromSearch);
            this.SetFieldValue(listingDR, "ReasonHideFromSearch", eBayListingDO.ReasonHideFromSearch);
            this.SetFieldValue(listingDR, "IsFlagged", eBayListingDO.IsFlagged);
            this.SetFieldValue(listingDR, "IsInventoryTrackingMethodSKU", eBayListingDO.IsInventoryTrackingMethodSKU);
            // DateLastModifiedByWL is written only when the listing carries a value, so a null
            // never clears a stored date.
            if (eBayListingDO.DateLastModifiedByWL != null)
            {
                this.SetFieldValue(listingDR, "DateLastModifiedByWL", eBayListingDO.DateLastModifiedByWL);
            }
            this.SetFieldValue(listingDR, "DateLastRefreshed", eBayListingDO.DateLastRefreshed);
            this.SetFieldValue(listingDR, "CrossBorderTrade", eBayListingDO.CrossBorderTrade);
            this.SetFieldValue(listingDR, "MadeForOutletComparisonPrice", eBayListingDO.MadeForOutletComparisonPrice);
            this.SetFieldValue(listingDR, "MinimumAdvertisedPrice", eBayListingDO.MinimumAdvertisedPrice);
            this.SetFieldValue(listingDR, "MinimumAdvertisedPriceExposure", eBayListingDO.MinimumAdvertisedPriceExposure);
            this.SetFieldValue(listingDR, "OriginalRetailPrice", eBayListingDO.OriginalRetailPrice);
            this.SetFieldValue(listingDR, "PricingTreatment", eBayListingDO.PricingTreatment);
            this.SetFieldValue(listingDR, "SoldOffeBay", eBayListingDO.SoldOffeBay);
            this.SetFieldValue(listingDR, "SoldOneBay", eBayListingDO.SoldOneBay);
            this.SetFieldValue(listingDR, "OriginalPrice", eBayListingDO.OriginalPrice);
            this.SetFieldValue(listingDR, "SelectedValuesForEachVariationName", eBayListingDO.SelectedValuesForEachVariationName);

            // The auto-list columns are set only on insert: AutoList off, with no date and no ID.
            // An update never overwrites them from the listing object.
            if (isNewRow)
            {
                this.SetFieldValue(listingDR, "AutoList", false);
                this.SetFieldValue(listingDR, "DateAutoListTurnedOn", (DateTime?)null);
                this.SetFieldValue(listingDR, "AutoListedID", (long?)null);
            }

            this.SetFieldValue(listingDR, "VATDetails_BusinessSeller", eBayListingDO.VATDetails_BusinessSeller);
            this.SetFieldValue(listingDR, "VATDetails_RestrictedToBusiness", eBayListingDO.VATDetails_RestrictedToBusiness);
            this.SetFieldValue(listingDR, "VATDetails_VATID", eBayListingDO.VATDetails_VATID);
            // A VAT percent is converted to a nullable decimal before it is stored, and null stays
            // null.
            this.SetFieldValue(listingDR, "VATDetails_VATPercent", (eBayListingDO.VATDetails_VATPercent == null ? null : (decimal?)eBayListingDO.VATDetails_VATPercent.Value));
            this.SetFieldValue(listingDR, "VATDetails_VATSite", eBayListingDO.VATDetails_VATSite);

            // A null UseTaxTable leaves the stored flag as it is, unlike the shipping fields next
            // to it, which are always written.
            if (eBayListingDO.UseTaxTable != null)
            {
                this.SetFieldValue(listingDR, "UseTaxTable", eBayListingDO.UseTaxTable);
            }

            this.SetFieldValue(listingDR, "ShippingPackage", eBayListingDO.ShippingPackage);
            this.SetFieldValue(listingDR, "ShippingIrregular", eBayListingDO.ShippingIrregular);

            // The WL profile IDs follow the same rule as the profile IDs above: null means the
            // stored value is kept.
            if (eBayListingDO.WLPaymentProfileID != null)
            {
                this.SetFieldValue(listingDR, "WLPaymentProfileID", eBayListingDO.WLPaymentProfileID);
            }
            if (eBayListingDO.WLReturnProfileID != null)
            {
                this.SetFieldValue(listingDR, "WLReturnProfileID", eBayListingDO.WLReturnProfileID);
            }
            if (eBayListingDO.WLShippingProfileID != null)
            {
                this.SetFieldValue(listingDR, "WLShippingProfileID", eBayListingDO.WLShippingProfileID);
            }

            // The three sales tax columns change together and only when SalesTaxPercent has a
            // value, with the percent cast to double. Otherwise the stored state and the
            // shipping-in-tax flag stay as they were, even if the listing object holds new values
            // for them.
            if (eBayListingDO.SalesTaxPercent != null)
            {
                this.SetFieldValue(listingDR, "SalesTaxPercent", (double)eBayListingDO.SalesTaxPercent.Value);
                this.SetFieldValue(listingDR, "SalesTaxState", eBayListingDO.SalesTaxState);
                this.SetFieldValue(listingDR, "ShippingIncludedInTax", eBayListingDO.ShippingIncludedInTax);
            }


            // DateCreated is stamped in UTC only when inserting, and the row is attached to the
            // table only after all its fields are set. SaveChanges receives "ListingID" as its
            // last argument for the insert and an empty string for the update. The read of
            // listingDR["ListingID"] below relies on the row holding that value after either save.
            if (isNewRow)
            {
                listingDR["DateCreated"] = (DateTime.UtcNow);
                listingDT.Rows.Add(listingDR);

                retValue = this.SaveChanges(listingDT, TableNamesEnum.Listing.ToString(), dbConnection, dbTransaction, "ListingID");
            }
            else
            {
                retValue = this.SaveChanges(listingDT, TableNamesEnum.Listing.ToString(), dbConnection, dbTransaction, "");
            }
            // On failure the method returns before the write-back below, so eBayListingDO keeps
            // the ListingID it had before the call.
            if (!retValue)
            {
                return retValue;
            }

            // The database ListingID is copied onto the listing object. Callers then pass it as
            // listingID to SaveListingBRD, SaveListingsCompatibilities and SaveListingsVariations.
            eBayListingDO.ListingID = (listingDR["ListingID"] as long?).Value;
            if (productDO.TrackInventory)
            {
            }
            return retValue;

        }

        /// <summary>
        /// Wraps the inner SaveListingBRD with timing. It creates the response, tags it as
        /// eBayListingBRD, and sends any exception to HandleException, returning false in that
        /// case. The finally block records the elapsed milliseconds on every path, including a
        /// normal return from the try block.
        /// </summary>
        private bool SaveListingBRD(out MySqlResponseType mySqlResponse, eBayListingBRDDOType eBayListingBRDDO, long listingID, DbConnection dbConnection, DbTransaction dbTransaction)
        {
            mySqlResponse = new MySqlResponseType();
            mySqlResponse.PerformanceDataObject.EntityName = EntityNameEnum.eBayListingBRD;
            DateTime startTime = DateTime.UtcNow;

            try
            {
                return this.SaveListingBRD(eBayListingBRDDO, listingID, dbConnection, dbTransaction);
            }
            catch (Exception exp)
            {
                this.HandleException(exp);
            }
            finally
            {
                mySqlResponse.PerformanceDataObject.TotalExecutionTimeInMS = (DateTime.UtcNow - startTime).TotalMilliseconds;
            }
            return false;
        }
        /// <summary>
        /// Inserts or updates the single ListingBRD row for a listing. A null eBayListingBRDDO
        /// counts as success and writes nothing.
        /// </summary>
        private bool SaveListingBRD(eBayListingBRDDOType eBayListingBRDDO, long listingID, DbConnection dbConnection, DbTransaction dbTransaction)
        {
            if (eBayListingBRDDO == null)
            {
                return true;
            }

            bool retValue = true;

            string sql = "SELECT * FROM " + TableNamesEnum.ListingBRD.ToString() + " WHERE ListingID = @p1";
            DbParameter[] dbParameters = this.GetDbParameters(1);
            dbParameters[0].Value = listingID;
            DataTable itemDT = this.ExecuteSelectSQL(sql, dbParameters, dbConnection, dbTransaction);
            DataRow itemDR;
            bool isNewRow = false;
            // When a row exists, the first match is reused. Otherwise a detached new row is built
            // from the selected table's schema.
            if (itemDT.Rows.Count > 0)
            {
                itemDR = itemDT.Rows[0];
            }
            else
            {
                itemDR = itemDT.NewRow();
                isNewRow = true;
            }
            // Only a row loaded from the database goes through AcceptChanges. The new row is not
            // yet part of the table and is added after its fields are set.
            if (!isNewRow)
            {
                //very important to call accept changes here.
                //dataset goes into DataRowState.Modified when we set the field value
                //this will fail in db
                itemDR.AcceptChanges();
            }
            // ListingID is written on both paths. For a new row this is what links it to the
            // parent listing.
            this.SetFieldValue(itemDR, "ListingID", listingID);
            this.SetFieldValue(itemDR, "LinkedPayPalAccount", eBayListingBRDDO.LinkedPayPalAccount);
            this.SetFieldValue(itemDR, "MaximumBuyerPolicyViolationsCount", eBayListingBRDDO.MaximumBuyerPolicyViolationsCount);
            this.SetFieldValue(itemDR, "MaximumBuyerPolicyViolationsPeriod", eBayListingBRDDO.MaximumBuyerPolicyViolationsPeriod);
            this.SetFieldValue(itemDR, "MaximumItemRequirements_ItemCount", eBayListingBRDDO.MaximumItemRequirements_ItemCount);
            this.SetFieldValue(itemDR, "MaximumItemRequirements_MinFeedbackScore", eBayListingBRDDO.MaximumItemRequirements_MinFeedbackScore);
            this.SetFieldValue(itemDR, "MaximumUnpaidItemStrikes_Count", eBayListingBRDDO.MaximumUnpaidItemStrikes_Count);
            this.SetFieldValue(itemDR, "MaximumUnpaidItemStrikes_Period", eBayListingBRDDO.MaximumUnpaidItemStrikes_Period);
            this.SetFieldValue(itemDR, "MinimumFeedbackScore", eBayListingBRDDO.MinimumFeedbackScore);
            this.SetFieldValue(itemDR, "ShipToRegistrationCountry", eBayListingBRDDO.ShipToRegistrationCountry);
            this.SetFieldValue(itemDR, "VerifiedUserRequirements_MinimumFeedbackScore", eBayListingBRDDO.VerifiedUserRequirements_MinimumFeedbackScore);
            this.SetFieldValue(itemDR, "VerifiedUserRequirements_VerifiedUser", eBayListingBRDDO.VerifiedUserRequirements_VerifiedUser);
            this.SetFieldValue(itemDR, "ZeroFeedbackScore", eBayListingBRDDO.ZeroFeedbackScore);


            // The row joins the table only after all fields are filled. The same SaveChanges call,
            // with an empty key-column argument, handles both insert and update.
            if (isNewRow)
            {
                itemDT.Rows.Add(itemDR);
            }

            retValue = this.SaveChanges(itemDT, TableNamesEnum.ListingBRD.ToString(), dbConnection, dbTransaction, "");
            if (!retValue)
            {
                return retValue;
            }

            return retValue;
        }

        /// <summary>
        /// Wraps the inner item-specifics saver. It records how many item specifics were passed,
        /// sends any exception to HandleException and returns false in that case. In finally it
        /// passes the performance object to SavePerformanceData instead of setting an execution
        /// time. Note that the inner overload takes listingID before the list.
        /// </summary>
        private bool SaveListingsItemSpecifics(out MySqlResponseType mySqlResponse, List<eBayListingItemSpecificsDOType> listingItemSpecifics, long listingID, DbConnection dbConnection, DbTransaction dbTransaction)
        {
            mySqlResponse = new MySqlResponseType();
            mySqlResponse.PerformanceDataObject.EntityName = EntityNameEnum.eBayListingItemSpecifics;
            mySqlResponse.PerformanceDataObject.AddInput("Number of Item Specifics", listingItemSpecifics.Count.ToString());

            try
            {
                return this.SaveListingsItemSpecifics(listingID, listingItemSpecifics, dbConnection, dbTransaction);
            }
            catch (Exception exp)
            {
                this.HandleException(exp);
            }
            finally
            {
                this.SavePerformanceData(mySqlResponse.PerformanceDataObject);
            }
            return false;
        }

        /// <summary>
        /// Wraps the inner compatibilities saver. A null list returns true at once, recorded as
        /// "none", with no timing and no database work. An empty list still goes through the inner
        /// save. Any exception goes to HandleException and makes the method return false, and the
        /// elapsed time is recorded in finally.
        /// </summary>
        private bool SaveListingsCompatibilities(out MySqlResponseType mySqlResponse, List<eBayListingCompatibilityDOType> listingsCompatibilities, long listingID, DbConnection dbConnection, DbTransaction dbTransaction)
        {
            mySqlResponse = new MySqlResponseType();
            mySqlResponse.PerformanceDataObject.EntityName = EntityNameEnum.eBayListingCompatibility;
            mySqlResponse.PerformanceDataObject.AddInput("Number of Listing Compatibilities", listingsCompatibilities == null ? "none" : listingsCompatibilities.Count.ToString());
            if (listingsCompatibilities == null)
            {
                return true;
            }
            // Timing starts after the null check, so only calls that reach the database are
            // measured.
            DateTime startTime = DateTime.UtcNow;
            try
            {
                return this.SaveListingsCompatibilities(listingsCompatibilities, listingID, dbConnection, dbTransaction);
            }
            catch (Exception exp)
            {
                this.HandleException(exp);
            }
            finally
            {
                mySqlResponse.PerformanceDataObject.TotalExecutionTimeInMS = (DateTime.UtcNow - startTime).TotalMilliseconds;
            }
            return false;
        }

        /// <summary>
        /// Brings the stored compatibility rows of a listing in line with the given list. All rows
        /// for listingID are loaded at once. Each incoming item is matched on its names-and-values
        /// text and notes: a match is updated, and no match adds a new row. One SaveChanges call
        /// then writes the whole table.
        /// </summary>
        private bool SaveListingsCompatibilities(List<eBayListingCompatibilityDOType> listingCompatibilities, long listingID, DbConnection dbConnection, DbTransaction dbTransaction)
        {
            bool retValue = true;
            string sql = "SELECT * FROM " + TableNamesEnum.ListingCompatibilities + " WHERE ListingID = @p1";
            DbParameter[] dbParameters = this.GetDbParameters(1);
            dbParameters[0].Value = listingID;
            DataTable itemDT = this.ExecuteSelectSQL(sql, dbParameters, dbConnection, dbTransaction);
            // AddDeletedColumnToTable attaches an extra column to the loaded table. Each row that
            // an incoming item matches or creates gets false in it, and
            // RemoveDeletedColumnFromTable takes the column off again before the save.
            DataColumn deletedDC = AddDeletedColumnToTable(itemDT);

            foreach (eBayListingCompatibilityDOType dr in listingCompatibilities)
            {
                //we need to replace the single quote because it fails in the select sstatement.
                DataRow[] rows;
                // Four filters cover whether each of the two fields is blank. A blank field,
                // whether null, empty or whitespace, is matched with IS NULL, and a filled one by
                // equality. Single quotes are doubled for DataTable.Select syntax, so a note of
                // Driver's side becomes 'Driver''s side' in the filter.
                if (!string.IsNullOrWhiteSpace(dr.CompatibilityNamesAndValues))
                {
                    if (!string.IsNullOrWhiteSpace(dr.CompatibilityNotes))
                    {
                        rows = itemDT.Select(string.Format("CompatibilityNamesAndValues = '{0}' AND CompatibilityNotes = '{1}'", dr.CompatibilityNamesAndValues.Replace("'", "''"), dr.CompatibilityNotes.Replace("'", "''")));
                    }
                    else
                    {
                        rows = itemDT.Select(string.Format("CompatibilityNamesAndValues = '{0}' AND CompatibilityNotes IS NULL", dr.CompatibilityNamesAndValues.Replace("'", "''")));
                    }
                }
                else
                {
                    if (!string.IsNullOrWhiteSpace(dr.CompatibilityNotes))
                    {
                        rows = itemDT.Select(string.Format("CompatibilityNamesAndValues IS NULL AND CompatibilityNotes = '{0}'", dr.CompatibilityNotes.Replace("'", "''")));
                    }
                    else
                    {
                        rows = itemDT.Select("CompatibilityNamesAndValues IS NULL AND CompatibilityNotes IS NULL");
                    }
                }
                DataRow itemDR;
                bool isNewRow = false;
                // Select also sees rows added earlier in this loop. So if the same pair appears
                // twice in the list, the second occurrence updates the row created for the first
                // and does not add another.
                if (rows.Length == 0)
                {
                    itemDR = itemDT.NewRow();
                    isNewRow = true;
                }
                else
                {
                    itemDR = rows[0];
                }
                // The flag is set before AcceptChanges, so setting it does not by itself leave a
                // loaded row Modified.
                itemDR[deletedDC] = false;
                // Rows added earlier in this loop are in the Added state and skip AcceptChanges.
                // Accepting them would make them Unchanged, and they would then not be inserted.
                if (!isNewRow && itemDR.RowState != DataRowState.Added)
                {
                    //very important to call accept changes here.
                    //dataset goes into DataRowState.Modified when we set the field value
                    //this will fail in db
                    itemDR.AcceptChanges();
                }
                // Only the key and the two matched fields are written, so an existing row's values
                // change only if its stored text differs from the match, for example a
                // whitespace-only value matched with IS NULL.
                this.SetFieldValue(itemDR, "ListingID", listingID);
                this.SetFieldValue(itemDR, "CompatibilityNamesAndValues", dr.CompatibilityNamesAndValues);
                this.SetFieldValue(itemDR, "CompatibilityNotes", dr.CompatibilityNotes);
                if (isNewRow)
                {
                    itemDT.Rows.Add(itemDR);
                }

            }
            // The extra column is removed before saving, so SaveChanges gets the table with the
            // columns the select returned.
            RemoveDeletedColumnFromTable(itemDT, deletedDC);
            retValue = this.SaveChanges(itemDT, TableNamesEnum.ListingCompatibilities.ToString(), dbConnection, dbTransaction, "");
            if (!retValue)
            {
                return retValue;
            }

            return retValue;
        }

        /// <summary>
        /// Wraps the inner variations saver in the same way as the compatibilities wrapper. A null
        /// list returns true untimed, an exception goes to HandleException and returns false, and
        /// finally records the elapsed time. The inner overload takes listingID before the list.
        /// </summary>
        private bool SaveListingsVariations(out MySqlResponseType mySqlResponse, List<eBayListingVariationDOType> listingsVariations, long listingID, DbConnection dbConnection, DbTransaction dbTransaction)
        {
            mySqlResponse = new MySqlResponseType();
            mySqlResponse.PerformanceDataObject.EntityName = EntityNameEnum.eBayListingVariation;
            mySqlResponse.PerformanceDataObject.AddInput("Number of Listing Variations", listingsVariations == null ? "none" : listingsVariations.Count.ToString());
            if (listingsVariations == null)
            {
                return true;
            }
            DateTime startTime = DateTime.UtcNow;
            try
            {
                return this.SaveListingsVariations(listingID, listingsVariations, dbConnection, dbTransaction);
            }
            catch (Exception exp)
            {
                this.HandleException(exp);
            }
            finally
            {
                mySqlResponse.PerformanceDataObject.TotalExecutionTimeInMS = (DateTime.UtcNow - startTime).TotalMilliseconds;
            }
            return false;
        }
    }

}
