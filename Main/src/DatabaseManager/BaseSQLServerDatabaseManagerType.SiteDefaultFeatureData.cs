/*
 * Copies one site's default feature settings from a SiteDefaultsType object into a DataTable row
 * keyed by the site code and category ID "0", creating that row when it is missing. The method
 * finds the row with DataTable.Select, clears its IsDeleted flag, then writes each feature column
 * through SetFieldValue. Optional values that the object marks as unspecified become null or empty
 * strings, and list-valued features are flattened into delimited strings. An existing row is
 * edited in place, while a new row joins the table only after every column has been filled.
 * Nothing here writes to the database; only the in-memory table changes.
 */
using System;
using System.Data;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Windows.Forms;
namespace Main.DatabaseManager
{
    /// <summary>
    /// Base Database manager for the SQL Server databases.
    /// </summary>
    public abstract partial class BaseSQLServerDatabaseManagerType
    {
        /// <summary>
        /// Inserts or updates the site-wide default row for siteCode in dtCategoryFeatures, using
        /// the values in categoryFeature. It returns nothing: its result is the row's new column
        /// values and, for a new row, that row's addition to the table. categoryFeature must not be
        /// null, because its members are read with no check. Most members come paired with a
        /// ...Specified flag, and the value is read only when that flag is set. An unset flag and a
        /// real false or 0 therefore end up different in the row.
        /// </summary>
        private void UpdateCategoryFeatureData(eBayAPIManager.ebaySvc.SiteCodeType siteCode, DataTable dtCategoryFeatures, eBayAPIManager.ebaySvc.SiteDefaultsType categoryFeature)
        {
            // Site defaults share the table with per-category rows, and the fixed key "0" marks
            // the row for the whole site. The same string is both the lookup key and the value
            // written back to CategoryID.
            string categoryID = "0";

            // This is a DataTable.Select filter, and siteCode.ToString() yields the enum member
            // name, so a member named X gives "SiteID = 'X' AND CategoryID = '0'". Both columns
            // are compared as quoted strings. If several rows match, only the first is updated and
            // the others are left as they are.
            DataRow[] rows = dtCategoryFeatures.Select(string.Format("SiteID = '{0}' AND CategoryID = '{1}'", siteCode, categoryID));

            DataRow row;
            // Records whether the row is detached, so that it is added to the table once at the
            // end rather than added first and edited afterwards.
            bool addRow = false;

            // Select returns an empty array, not null, when nothing matches, so the length test
            // alone decides between the two paths.
            if (rows.Length > 0)
                row = rows[0];
            else
            {
                // NewRow creates a detached row that has the table's schema and column defaults.
                // It stays outside Rows until the Add at the end, so the table's constraints are
                // checked only after every column below is set.
                row = dtCategoryFeatures.NewRow();
                addRow = true;
            }

            // Revives a row that an earlier pass flagged as deleted, so a site whose defaults
            // arrive again counts as live.
            row["IsDeleted"] = false;
            // For an existing row, DataRow.AcceptChanges commits the IsDeleted reset together with
            // any other pending edits on that row, and sets its RowState to Unchanged. A row still
            // in Added state therefore becomes Unchanged as well. A new detached row skips this
            // step because it is not yet in a table.
            if (addRow == false)
                row.AcceptChanges();

            // The key columns are rewritten even on an existing row, with the same values the
            // Select matched on.
            SetFieldValue(row, "SiteID", siteCode.ToString());
            SetFieldValue(row, "CategoryID", categoryID);
            // Two conventions run through the mapping. Some members are written as their
            // ToString() text, with string.Empty when unspecified. The others are cast to bool?,
            // int? or double?, with null when unspecified. For example, AdFormatEnabled with its
            // flag unset stores "", while BestOfferEnabled with its flag unset stores null rather
            // than false.
            SetFieldValue(row, "AdFormatEnabled", categoryFeature.AdFormatEnabledSpecified ? categoryFeature.AdFormatEnabled.ToString() : string.Empty);
            SetFieldValue(row, "AttributeConversionEnabled", categoryFeature.AttributeConversionEnabledSpecified ? categoryFeature.AttributeConversionEnabled.ToString() : string.Empty);
            // The (bool?) cast gives both branches of the conditional a common type with null;
            // without it, a bool and null cannot share one expression.
            SetFieldValue(row, "BestOfferAutoAcceptEnabled", categoryFeature.BestOfferAutoAcceptEnabledSpecified ? (bool?)categoryFeature.BestOfferAutoAcceptEnabled : null);
            SetFieldValue(row, "BestOfferAutoDeclineEnabled", categoryFeature.BestOfferAutoDeclineEnabledSpecified ? (bool?)categoryFeature.BestOfferAutoDeclineEnabled : null);
            SetFieldValue(row, "BestOfferCounterEnabled", categoryFeature.BestOfferCounterEnabledSpecified ? (bool?)categoryFeature.BestOfferCounterEnabled : null);
            SetFieldValue(row, "BestOfferEnabled", categoryFeature.BestOfferEnabledSpecified ? (bool?)categoryFeature.BestOfferEnabled : null);
            SetFieldValue(row, "BuyerGuaranteeEnabled", categoryFeature.BuyerGuaranteeEnabledSpecified ? (bool?)categoryFeature.BuyerGuaranteeEnabled : null);
            SetFieldValue(row, "ClassifiedAdAutoAcceptEnabled", categoryFeature.ClassifiedAdAutoAcceptEnabledSpecified ? (bool?)categoryFeature.ClassifiedAdAutoAcceptEnabled : null);
            SetFieldValue(row, "ClassifiedAdAutoDeclineEnabled", categoryFeature.ClassifiedAdAutoDeclineEnabledSpecified ? (bool?)categoryFeature.ClassifiedAdAutoDeclineEnabled : null);
            // ClassifiedAdBestOfferEnabled takes the ToString path like AdFormatEnabled, not the
            // bool? path, so its column receives text or "".
            SetFieldValue(row, "ClassifiedAdBestOfferEnabled", categoryFeature.ClassifiedAdBestOfferEnabledSpecified ? categoryFeature.ClassifiedAdBestOfferEnabled.ToString() : string.Empty);
            SetFieldValue(row, "ClassifiedAdCompanyNameEnabled", categoryFeature.ClassifiedAdCompanyNameEnabledSpecified ? (bool?)categoryFeature.ClassifiedAdCompanyNameEnabled : null);
            SetFieldValue(row, "ClassifiedAdContactByAddressEnabled", categoryFeature.ClassifiedAdContactByAddressEnabledSpecified ? (bool?)categoryFeature.ClassifiedAdContactByAddressEnabled : null);
            SetFieldValue(row, "ClassifiedAdContactByEmailEnabled", categoryFeature.ClassifiedAdContactByEmailEnabledSpecified ? (bool?)categoryFeature.ClassifiedAdContactByEmailEnabled : null);
            SetFieldValue(row, "ClassifiedAdContactByPhoneEnabled", categoryFeature.ClassifiedAdContactByPhoneEnabledSpecified ? (bool?)categoryFeature.ClassifiedAdContactByPhoneEnabled : null);
            SetFieldValue(row, "ClassifiedAdCounterOfferEnabled", categoryFeature.ClassifiedAdCounterOfferEnabledSpecified ? (bool?)categoryFeature.ClassifiedAdCounterOfferEnabled : null);
            SetFieldValue(row, "ClassifiedAdPaymentMethodEnabled", categoryFeature.ClassifiedAdPaymentMethodEnabledSpecified ? categoryFeature.ClassifiedAdPaymentMethodEnabled.ToString() : string.Empty);
            SetFieldValue(row, "ClassifiedAdPayPerLeadEnabled", categoryFeature.ClassifiedAdPayPerLeadEnabledSpecified ? (bool?)categoryFeature.ClassifiedAdPayPerLeadEnabled : null);
            // Counts use int?, so an unset flag stores null instead of 0.
            SetFieldValue(row, "ClassifiedAdPhoneCount", categoryFeature.ClassifiedAdPhoneCountSpecified ? (int?)categoryFeature.ClassifiedAdPhoneCount : null);
            SetFieldValue(row, "ClassifiedAdShippingMethodEnabled", categoryFeature.ClassifiedAdShippingMethodEnabledSpecified ? (bool?)categoryFeature.ClassifiedAdShippingMethodEnabled : null);
            SetFieldValue(row, "ClassifiedAdStreetCount", categoryFeature.ClassifiedAdStreetCountSpecified ? (int?)categoryFeature.ClassifiedAdStreetCount : null);
            SetFieldValue(row, "CombinedFixedPriceTreatmentEnabled", categoryFeature.CombinedFixedPriceTreatmentEnabledSpecified ? (bool?)categoryFeature.CombinedFixedPriceTreatmentEnabled : null);
            // CompatibleVehicleType has no Specified flag and is passed through unchanged, so a
            // null member reaches SetFieldValue as null.
            SetFieldValue(row, "CompatibleVehicleType", categoryFeature.CompatibleVehicleType);
            SetFieldValue(row, "ConditionEnabled", categoryFeature.ConditionEnabledSpecified ? categoryFeature.ConditionEnabled.ToString() : string.Empty);

            // ConditionValues is flattened into one string of the form
            // ConditionHelpURL=<url>||IDsAndNames=<id>,<name>;|;<id>,<name>;|;. When the whole
            // object is null, the column is set to an empty string instead.
            if (categoryFeature.ConditionValues != null)
            {
                StringBuilder sb = new StringBuilder();

                // String concatenation treats a null URL as empty, so a missing help URL yields
                // just "ConditionHelpURL=".
                sb.Append("ConditionHelpURL=" + categoryFeature.ConditionValues.ConditionHelpURL);
                sb.Append("||");
                sb.Append("IDsAndNames=");
                // Every condition entry ends with ";|;", including the last one. For example,
                // entries with ID 1 named A and ID 2 named B give
                // "ConditionHelpURL=u||IDsAndNames=1,A;|;2,B;|;". An empty Condition array leaves
                // the string ending at "IDsAndNames=".
                foreach (eBayAPIManager.ebaySvc.ConditionType con in categoryFeature.ConditionValues.Condition)
                {
                    // Entries whose ID flag is unset are skipped entirely, display name included,
                    // so the string lists only conditions that carry an ID.
                    if (con.IDSpecified)
                    {
                        sb.Append(con.ID);
                        sb.Append(",");
                        sb.Append(con.DisplayName);
                        sb.Append(";|;");
                    }
                }
                SetFieldValue(row, "ConditionValues", sb.ToString());
            }
            else
            {
                SetFieldValue(row, "ConditionValues", string.Empty);
            }
            SetFieldValue(row, "CrossBorderTradeAustraliaEnabled", categoryFeature.CrossBorderTradeAustraliaEnabledSpecified ? (bool?)categoryFeature.CrossBorderTradeAustraliaEnabled : null);
            SetFieldValue(row, "CrossBorderTradeGBEnabled", categoryFeature.CrossBorderTradeGBEnabledSpecified ? (bool?)categoryFeature.CrossBorderTradeGBEnabled : null);
            SetFieldValue(row, "CrossBorderTradeNorthAmericaEnabled", categoryFeature.CrossBorderTradeNorthAmericaEnabledSpecified ? (bool?)categoryFeature.CrossBorderTradeNorthAmericaEnabled : null);
            SetFieldValue(row, "DepositSupported", categoryFeature.DepositSupportedSpecified ? (bool?)categoryFeature.DepositSupported : null);
            SetFieldValue(row, "DutchBINEnabled", categoryFeature.DutchBINEnabledSpecified ? (bool?)categoryFeature.DutchBINEnabled : null);
            SetFieldValue(row, "eBayMotorsProAdFormatEnabled", categoryFeature.eBayMotorsProAdFormatEnabledSpecified ? categoryFeature.eBayMotorsProAdFormatEnabled.ToString() : string.Empty);
            SetFieldValue(row, "eBayMotorsProAutoAcceptEnabled", categoryFeature.eBayMotorsProAutoAcceptEnabledSpecified ? (bool?)categoryFeature.eBayMotorsProAutoAcceptEnabled : null);
            SetFieldValue(row, "eBayMotorsProAutoDeclineEnabled", categoryFeature.eBayMotorsProAutoDeclineEnabledSpecified ? (bool?)categoryFeature.eBayMotorsProAutoDeclineEnabled : null);
            SetFieldValue(row, "eBayMotorsProBestOfferEnabled", categoryFeature.eBayMotorsProBestOfferEnabledSpecified ? categoryFeature.eBayMotorsProBestOfferEnabled.ToString() : string.Empty);
            SetFieldValue(row, "eBayMotorsProCompanyNameEnabled", categoryFeature.eBayMotorsProCompanyNameEnabledSpecified ? (bool?)categoryFeature.eBayMotorsProCompanyNameEnabled : null);
            SetFieldValue(row, "eBayMotorsProContactByAddressEnabled", categoryFeature.eBayMotorsProContactByAddressEnabledSpecified ? (bool?)categoryFeature.eBayMotorsProContactByAddressEnabled : null);
            SetFieldValue(row, "eBayMotorsProContactByEmailEnabled", categoryFeature.eBayMotorsProContactByEmailEnabledSpecified ? (bool?)categoryFeature.eBayMotorsProContactByEmailEnabled : null);
            SetFieldValue(row, "eBayMotorsProContactByPhoneEnabled", categoryFeature.eBayMotorsProContactByPhoneEnabledSpecified ? (bool?)categoryFeature.eBayMotorsProContactByPhoneEnabled : null);
            SetFieldValue(row, "eBayMotorsProCounterOfferEnabled", categoryFeature.eBayMotorsProCounterOfferEnabledSpecified ? (bool?)categoryFeature.eBayMotorsProCounterOfferEnabled : null);
            SetFieldValue(row, "eBayMotorsProPaymentMethodCheckOutEnabled", categoryFeature.eBayMotorsProPaymentMethodCheckOutEnabledSpecified ? categoryFeature.eBayMotorsProPaymentMethodCheckOutEnabled.ToString() : string.Empty);
            SetFieldValue(row, "eBayMotorsProPhoneCount", categoryFeature.eBayMotorsProPhoneCountSpecified ? (int?)categoryFeature.eBayMotorsProPhoneCount : null);
            SetFieldValue(row, "eBayMotorsProSellerContactDetailsEnabled", categoryFeature.eBayMotorsProSellerContactDetailsEnabledSpecified ? (bool?)categoryFeature.eBayMotorsProSellerContactDetailsEnabled : null);
            SetFieldValue(row, "eBayMotorsProShippingMethodEnabled", categoryFeature.eBayMotorsProShippingMethodEnabledSpecified ? (bool?)categoryFeature.eBayMotorsProShippingMethodEnabled : null);
            SetFieldValue(row, "eBayMotorsProStreetCount", categoryFeature.eBayMotorsProStreetCountSpecified ? (int?)categoryFeature.eBayMotorsProStreetCount : null);
            SetFieldValue(row, "ExpressConditionRequired", categoryFeature.ExpressConditionRequiredSpecified ? (bool?)categoryFeature.ExpressConditionRequired : null);
            SetFieldValue(row, "ExpressEnabled", categoryFeature.ExpressEnabledSpecified ? (bool?)categoryFeature.ExpressEnabled : null);
            SetFieldValue(row, "ExpressPicturesRequired", categoryFeature.ExpressPicturesRequiredSpecified ? (bool?)categoryFeature.ExpressPicturesRequired : null);
            SetFieldValue(row, "FreeGalleryPlusEnabled", categoryFeature.FreeGalleryPlusEnabledSpecified ? (bool?)categoryFeature.FreeGalleryPlusEnabled : null);
            SetFieldValue(row, "FreePicturePackEnabled", categoryFeature.FreePicturePackEnabledSpecified ? (bool?)categoryFeature.FreePicturePackEnabled : null);

            // Durations are joined with a comma after every entry, so durations A and B give
            // "A,B,". An empty Duration array gives "". A null GalleryFeaturedDurations also
            // stores "", so the column cannot tell those two cases apart.
            if (categoryFeature.GalleryFeaturedDurations != null)
            {
                StringBuilder sb = new StringBuilder();

                foreach (string dur in categoryFeature.GalleryFeaturedDurations.Duration)
                {
                    sb.Append(dur);
                    sb.Append(",");
                }
                SetFieldValue(row, "GalleryFeaturedDurations", sb.ToString());
            }
            else
            {
                SetFieldValue(row, "GalleryFeaturedDurations", string.Empty);
            }

            SetFieldValue(row, "GlobalShippingEnabled", categoryFeature.GlobalShippingEnabledSpecified ? (bool?)categoryFeature.GlobalShippingEnabled : null);

            // Each shipping cost is split into a numeric column and a currency column that holds
            // the currencyID enum name. Unlike the list-valued features, a null amount writes
            // nothing at all. An existing row then keeps whatever these two columns held before,
            // and a new row keeps its column defaults.
            if (categoryFeature.Group1MaxFlatShippingCost != null)
            {
                // Value is cast to double?, so SetFieldValue receives the same nullable type as
                // the other double columns, such as MinimumReservePrice.
                SetFieldValue(row, "Group1MaxFlatShippingCost", (double?)categoryFeature.Group1MaxFlatShippingCost.Value);
                SetFieldValue(row, "Group1MaxFlatShippingCostCurrency", categoryFeature.Group1MaxFlatShippingCost.currencyID.ToString());
            }

            // Same pattern as Group1: both columns are set only when the amount object is present,
            // and are left alone otherwise.
            if (categoryFeature.Group2MaxFlatShippingCost != null)
            {
                SetFieldValue(row, "Group2MaxFlatShippingCost", (double?)categoryFeature.Group2MaxFlatShippingCost.Value);
                SetFieldValue(row, "Group2MaxFlatShippingCostCurrency", categoryFeature.Group2MaxFlatShippingCost.currencyID.ToString());
            }

            // Same pattern again for the third group; a null amount leaves both of its columns
            // untouched.
            if (categoryFeature.Group3MaxFlatShippingCost != null)
            {
                SetFieldValue(row, "Group3MaxFlatShippingCost", (double?)categoryFeature.Group3MaxFlatShippingCost.Value);
                SetFieldValue(row, "Group3MaxFlatShippingCostCurrency", categoryFeature.Group3MaxFlatShippingCost.currencyID.ToString());
            }
            SetFieldValue(row, "HandlingTimeEnabled", categoryFeature.HandlingTimeEnabledSpecified ? (bool?)categoryFeature.HandlingTimeEnabled : null);
            SetFieldValue(row, "HomePageFeaturedEnabled", categoryFeature.HomePageFeaturedEnabledSpecified ? (bool?)categoryFeature.HomePageFeaturedEnabled : null);
            SetFieldValue(row, "INEscrowWorkflowTimeline", categoryFeature.INEscrowWorkflowTimelineSpecified ? categoryFeature.INEscrowWorkflowTimeline.ToString() : string.Empty);
            SetFieldValue(row, "ItemCompatibilityEnabled", categoryFeature.ItemCompatibilityEnabledSpecified ? categoryFeature.ItemCompatibilityEnabled.ToString() : string.Empty);
            SetFieldValue(row, "ItemSpecificsEnabled", categoryFeature.ItemSpecificsEnabledSpecified ? categoryFeature.ItemSpecificsEnabled.ToString() : string.Empty);

            // ListingDuration is an array rather than a wrapper object. Each entry with its type
            // flag set becomes "Type=<type>,Value=<value>||". For example, type X with value 5 and
            // type Y with value 7 give "Type=X,Value=5||Type=Y,Value=7||". Entries with the type
            // flag unset are dropped, and a null array stores "".
            if (categoryFeature.ListingDuration != null)
            {
                StringBuilder sb = new StringBuilder();

                foreach (eBayAPIManager.ebaySvc.ListingDurationReferenceType type in categoryFeature.ListingDuration)
                {
                    if (type.typeSpecified)
                    {
                        sb.Append("Type=" + type.type.ToString());
                        sb.Append(",");
                        sb.Append("Value=" + type.Value);
                        sb.Append("||");
                    }
                }
                SetFieldValue(row, "ListingDuration", sb.ToString());
            }
            else
            {
                SetFieldValue(row, "ListingDuration", string.Empty);
            }
            SetFieldValue(row, "LocalMarketAdFormatEnabled", categoryFeature.LocalMarketAdFormatEnabledSpecified ? categoryFeature.LocalMarketAdFormatEnabled.ToString() : string.Empty);
            SetFieldValue(row, "LocalMarketAutoAcceptEnabled", categoryFeature.LocalMarketAutoAcceptEnabledSpecified ? (bool?)categoryFeature.LocalMarketAutoAcceptEnabled : null);
            SetFieldValue(row, "LocalMarketAutoDeclineEnabled", categoryFeature.LocalMarketAutoDeclineEnabledSpecified ? (bool?)categoryFeature.LocalMarketAutoDeclineEnabled : null);
            SetFieldValue(row, "LocalMarketBestOfferEnabled", categoryFeature.LocalMarketBestOfferEnabledSpecified ? categoryFeature.LocalMarketBestOfferEnabled.ToString() : string.Empty);
            SetFieldValue(row, "LocalMarketCompanyNameEnabled", categoryFeature.LocalMarketCompanyNameEnabledSpecified ? (bool?)categoryFeature.LocalMarketCompanyNameEnabled : null);
            SetFieldValue(row, "LocalMarketContactByAddressEnabled", categoryFeature.LocalMarketContactByAddressEnabledSpecified ? (bool?)categoryFeature.LocalMarketContactByAddressEnabled : null);
            SetFieldValue(row, "LocalMarketContactByEmailEnabled", categoryFeature.LocalMarketContactByEmailEnabledSpecified ? (bool?)categoryFeature.LocalMarketContactByEmailEnabled : null);
            SetFieldValue(row, "LocalMarketContactByPhoneEnabled", categoryFeature.LocalMarketContactByPhoneEnabledSpecified ? (bool?)categoryFeature.LocalMarketContactByPhoneEnabled : null);
            SetFieldValue(row, "LocalMarketCounterOfferEnabled", categoryFeature.LocalMarketCounterOfferEnabledSpecified ? (bool?)categoryFeature.LocalMarketCounterOfferEnabled : null);
            SetFieldValue(row, "LocalMarketNonSubscription", categoryFeature.LocalMarketNonSubscriptionSpecified ? (bool?)categoryFeature.LocalMarketNonSubscription : null);
            SetFieldValue(row, "LocalMarketPaymentMethodCheckOutEnabled", categoryFeature.LocalMarketPaymentMethodCheckOutEnabledSpecified ? categoryFeature.LocalMarketPaymentMethodCheckOutEnabled.ToString() : string.Empty);
            SetFieldValue(row, "LocalMarketPhoneCount", categoryFeature.LocalMarketPhoneCountSpecified ? (int?)categoryFeature.LocalMarketPhoneCount : null);
            SetFieldValue(row, "LocalMarketPremiumSubscription", categoryFeature.LocalMarketPremiumSubscriptionSpecified ? (bool?)categoryFeature.LocalMarketPremiumSubscription : null);
            SetFieldValue(row, "LocalMarketRegularSubscription", categoryFeature.LocalMarketRegularSubscriptionSpecified ? (bool?)categoryFeature.LocalMarketRegularSubscription : null);
            SetFieldValue(row, "LocalMarketSellerContactDetailsEnabled", categoryFeature.LocalMarketSellerContactDetailsEnabledSpecified ? (bool?)categoryFeature.LocalMarketSellerContactDetailsEnabled : null);
            SetFieldValue(row, "LocalMarketShippingMethodEnabled", categoryFeature.LocalMarketShippingMethodEnabledSpecified ? (bool?)categoryFeature.LocalMarketShippingMethodEnabled : null);
            SetFieldValue(row, "LocalMarketSpecialitySubscription", categoryFeature.LocalMarketSpecialitySubscriptionSpecified ? (bool?)categoryFeature.LocalMarketSpecialitySubscription : null);
            SetFieldValue(row, "LocalMarketStreetCount", categoryFeature.LocalMarketStreetCountSpecified ? (int?)categoryFeature.LocalMarketStreetCount : null);

            // Same handling as the group shipping costs: both columns are written only when
            // MaxFlatShippingCost is present, so a null amount keeps the row's earlier values.
            if (categoryFeature.MaxFlatShippingCost != null)
            {
                SetFieldValue(row, "MaxFlatShippingCost", (double?)categoryFeature.MaxFlatShippingCost.Value);
                SetFieldValue(row, "MaxFlatShippingCostCurrency", categoryFeature.MaxFlatShippingCost.currencyID.ToString());
            }

            SetFieldValue(row, "MaxGranularFitmentCount", categoryFeature.MaxGranularFitmentCountSpecified ? (int?)categoryFeature.MaxGranularFitmentCount : null);
            SetFieldValue(row, "MaxItemCompatibility", categoryFeature.MaxItemCompatibilitySpecified ? (int?)categoryFeature.MaxItemCompatibility : null);
            // MinimumReservePrice is cast to double? like the counts, so an unset flag stores null
            // rather than 0.
            SetFieldValue(row, "MinimumReservePrice", categoryFeature.MinimumReservePriceSpecified ? (double?)categoryFeature.MinimumReservePrice : null);
            SetFieldValue(row, "MinItemCompatibility", categoryFeature.MinItemCompatibilitySpecified ? (int?)categoryFeature.MinItemCompatibility : null);
            SetFieldValue(row, "NonSubscription", categoryFeature.NonSubscriptionSpecified ? categoryFeature.NonSubscription.ToString() : string.Empty);
            SetFieldValue(row, "PaisaPayFullEscrowEnabled", categoryFeature.PaisaPayFullEscrowEnabledSpecified ? (bool?)categoryFeature.PaisaPayFullEscrowEnabled : null);

            // Payment methods are joined with ";|;" only between entries, unlike the conditions
            // string, which also ends with it. Methods A and B give "A;|;B", a single method gives
            // just its name, and an empty array gives "". When PaymentMethod is null, the column
            // is not written at all, so an existing row keeps its earlier list.
            if (categoryFeature.PaymentMethod != null)
            {
                StringBuilder sb = new StringBuilder();

                foreach (eBayAPIManager.ebaySvc.BuyerPaymentMethodCodeType type in categoryFeature.PaymentMethod)
                {
                    // The length test keeps the separator off the front, since nothing has been
                    // appended when the first method arrives.
                    if (sb.Length > 0)
                    {
                        sb.Append(";|;");
                    }
                    sb.Append(type.ToString());
                }
                SetFieldValue(row, "PaymentMethod", sb.ToString());
            }
            // The profile and group members that follow use the ToString path, so their columns
            // hold enum member names or "".
            SetFieldValue(row, "PaymentOptionsGroup", categoryFeature.PaymentOptionsGroupSpecified ? categoryFeature.PaymentOptionsGroup.ToString() : string.Empty);
            SetFieldValue(row, "PaymentProfileCategoryGroup", categoryFeature.PaymentProfileCategoryGroupSpecified ? categoryFeature.PaymentProfileCategoryGroup.ToString() : string.Empty);
            SetFieldValue(row, "PayPalBuyerProtectionEnabled", categoryFeature.PayPalBuyerProtectionEnabledSpecified ? (bool?)categoryFeature.PayPalBuyerProtectionEnabled : null);
            SetFieldValue(row, "PayPalRequired", categoryFeature.PayPalRequiredSpecified ? (bool?)categoryFeature.PayPalRequired : null);
            SetFieldValue(row, "PayPalRequiredForStoreOwner", categoryFeature.PayPalRequiredForStoreOwnerSpecified ? (bool?)categoryFeature.PayPalRequiredForStoreOwner : null);
            SetFieldValue(row, "PremiumSubscription", categoryFeature.PremiumSubscriptionSpecified ? categoryFeature.PremiumSubscription.ToString() : string.Empty);
            SetFieldValue(row, "ProductCreationEnabled", categoryFeature.ProductCreationEnabledSpecified ? categoryFeature.ProductCreationEnabled.ToString() : string.Empty);
            SetFieldValue(row, "ProPackEnabled", categoryFeature.ProPackEnabledSpecified ? (bool?)categoryFeature.ProPackEnabled : null);
            SetFieldValue(row, "ProPackPlusEnabled", categoryFeature.ProPackPlusEnabledSpecified ? (bool?)categoryFeature.ProPackPlusEnabled : null);
            SetFieldValue(row, "RegularSubscription", categoryFeature.RegularSubscriptionSpecified ? categoryFeature.RegularSubscription.ToString() : string.Empty);
            SetFieldValue(row, "ReturnPolicyEnabled", categoryFeature.ReturnPolicyEnabledSpecified ? (bool?)categoryFeature.ReturnPolicyEnabled : null);
            SetFieldValue(row, "ReturnPolicyProfileCategoryGroup", categoryFeature.ReturnPolicyProfileCategoryGroupSpecified ? categoryFeature.ReturnPolicyProfileCategoryGroup.ToString() : string.Empty);
            SetFieldValue(row, "RevisePriceAllowed", categoryFeature.RevisePriceAllowedSpecified ? (bool?)categoryFeature.RevisePriceAllowed : null);
            SetFieldValue(row, "ReviseQuantityAllowed", categoryFeature.ReviseQuantityAllowedSpecified ? (bool?)categoryFeature.ReviseQuantityAllowed : null);
            SetFieldValue(row, "SafePaymentRequired", categoryFeature.SafePaymentRequiredSpecified ? (bool?)categoryFeature.SafePaymentRequired : null);
            SetFieldValue(row, "SellerContactDetailsEnabled", categoryFeature.SellerContactDetailsEnabledSpecified ? (bool?)categoryFeature.SellerContactDetailsEnabled : null);
            SetFieldValue(row, "ShippingProfileCategoryGroup", categoryFeature.ShippingProfileCategoryGroupSpecified ? categoryFeature.ShippingProfileCategoryGroup.ToString() : string.Empty);
            SetFieldValue(row, "ShippingTermsRequired", categoryFeature.ShippingTermsRequiredSpecified ? (bool?)categoryFeature.ShippingTermsRequired : null);
            SetFieldValue(row, "SkypeMeNonTransactionalEnabled", categoryFeature.SkypeMeNonTransactionalEnabledSpecified ? (bool?)categoryFeature.SkypeMeNonTransactionalEnabled : null);
            SetFieldValue(row, "SkypeMeTransactionalEnabled", categoryFeature.SkypeMeTransactionalEnabledSpecified ? (bool?)categoryFeature.SkypeMeTransactionalEnabled : null);
            SetFieldValue(row, "SpecialitySubscription", categoryFeature.SpecialitySubscriptionSpecified ? categoryFeature.SpecialitySubscription.ToString() : string.Empty);
            SetFieldValue(row, "StoreInventoryEnabled", categoryFeature.StoreInventoryEnabledSpecified ? (bool?)categoryFeature.StoreInventoryEnabled : null);

            // Uses the same comma-after-each-entry format as GalleryFeaturedDurations, with ""
            // stored for a null wrapper object.
            if (categoryFeature.StoreOwnerExtendedListingDurations != null)
            {
                StringBuilder sb = new StringBuilder();

                foreach (string dur in categoryFeature.StoreOwnerExtendedListingDurations.Duration)
                {
                    sb.Append(dur);
                    sb.Append(",");
                }
                SetFieldValue(row, "StoreOwnerExtendedListingDurations", sb.ToString());
            }
            else
            {
                SetFieldValue(row, "StoreOwnerExtendedListingDurations", string.Empty);
            }

            SetFieldValue(row, "TransactionConfirmationRequestEnabled", categoryFeature.TransactionConfirmationRequestEnabledSpecified ? (bool?)categoryFeature.TransactionConfirmationRequestEnabled : null);
            SetFieldValue(row, "UserConsentRequired", categoryFeature.UserConsentRequiredSpecified ? (bool?)categoryFeature.UserConsentRequired : null);
            SetFieldValue(row, "ValueCategory", categoryFeature.ValueCategorySpecified ? (bool?)categoryFeature.ValueCategory : null);
            SetFieldValue(row, "VariationsEnabled", categoryFeature.VariationsEnabledSpecified ? (bool?)categoryFeature.VariationsEnabled : null);
            SetFieldValue(row, "VINSupported", categoryFeature.VINSupportedSpecified ? (bool?)categoryFeature.VINSupported : null);
            SetFieldValue(row, "VRMSupported", categoryFeature.VRMSupportedSpecified ? (bool?)categoryFeature.VRMSupported : null);
            SetFieldValue(row, "ValuePackEnabled", categoryFeature.ValuePackEnabledSpecified ? (bool?)categoryFeature.ValuePackEnabled : null);

            // These members take the same two conventions as the rest: bool? with null when unset,
            // or ToString() text with "" when unset for EANEnabled, ISBNEnabled and UPCEnabled.
            SetFieldValue(row, "AdditionalCompatibilityEnabled", categoryFeature.AdditionalCompatibilityEnabledSpecified ? (bool?)categoryFeature.AdditionalCompatibilityEnabled : null);
            SetFieldValue(row, "BrandMPNIdentifierEnabled", categoryFeature.BrandMPNIdentifierEnabledSpecified ? (bool?)categoryFeature.BrandMPNIdentifierEnabled : null);
            SetFieldValue(row, "EANEnabled", categoryFeature.EANEnabledSpecified ? categoryFeature.EANEnabled.ToString() : string.Empty);
            SetFieldValue(row, "ISBNEnabled", categoryFeature.ISBNEnabledSpecified ? categoryFeature.ISBNEnabled.ToString() : string.Empty);
            SetFieldValue(row, "PickupDropOffEnabled", categoryFeature.PickupDropOffEnabledSpecified ? (bool?)categoryFeature.PickupDropOffEnabled : null);
            SetFieldValue(row, "SellerProvidedTitleSupported", categoryFeature.SellerProvidedTitleSupportedSpecified ? (bool?)categoryFeature.SellerProvidedTitleSupported : null);
            SetFieldValue(row, "StoreOwnerExtendedListingDurationsEnabled", categoryFeature.StoreOwnerExtendedListingDurationsEnabledSpecified ? (bool?)categoryFeature.StoreOwnerExtendedListingDurationsEnabled : null);
            SetFieldValue(row, "UPCEnabled", categoryFeature.UPCEnabledSpecified ? categoryFeature.UPCEnabled.ToString() : string.Empty);

            // Only the row made by NewRow is added, because rows found by Select are already in
            // the table and were edited in place. Rows.Add gives the new row the Added state and
            // checks the table's constraints, which can throw, for example if another row already
            // holds the same key columns under a unique constraint.
            if (addRow)
                dtCategoryFeatures.Rows.Add(row);
        }
    }
}
