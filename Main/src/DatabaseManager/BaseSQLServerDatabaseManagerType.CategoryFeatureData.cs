/*
 * Copies one category-feature record from the service type into a DataTable row keyed by site code
 * and category ID. It updates the first matching row or fills a new detached row, which is added
 * to the table only after every column has been set. Each optional scalar is written only when its
 * matching "Specified" flag is true. Otherwise the column gets null for bool, int and double
 * values, or an empty string for values converted with ToString. List-valued members are flattened
 * into single delimited strings, each with its own separator layout. Nothing here touches a
 * database: all changes stay in the DataTable and its row states.
 */
using System;
using System.Data;
using System.Text;
using eBayAPIManager;
using eBayAPIManager.ebaySvc;

namespace Main.DatabaseManager
{
    public abstract partial class BaseSQLServerDatabaseManagerType
    {
        /// <summary>
        /// Needs a non-null categoryFeature and a table that has every column named below. The
        /// column writes all go through SetFieldValue, so how null and empty values are finally
        /// stored depends on that helper. Only the first row matching site and category is updated,
        /// and any duplicate rows after it are left as they were.
        /// </summary>
        private void UpdateCategoryFeatureData(SiteCodeType siteCode, DataTable dtCategoryFeatures, CategoryFeatureType categoryFeature)
        {
            // The ID is read before any lookup, so a null categoryFeature fails here, before the
            // table is searched or changed.
            String categoryID = categoryFeature.CategoryID;

            // The filter is a DataTable expression with both values in single quotes, so quotes in
            // the ID are doubled to keep it one literal. For example, an ID of A'B becomes 'A''B'.
            // A null ID becomes an empty literal in the search. The site code goes in by its enum
            // name.
            DataRow[] drCategoryFeatures = dtCategoryFeatures.Select(String.Format("SiteID = '{0}' AND CategoryID = '{1}'", siteCode.ToString(), (categoryID ?? String.Empty).Replace("'", "''")));

            DataRow drCategoryFeature;

            // Records whether the row came from NewRow. That decides both whether AcceptChanges is
            // called and whether Rows.Add runs at the end.
            bool blnNewRecord = false;
            // if the category perhaps already exists in the dataset, then update the existing record
            if (drCategoryFeatures.Length > 0)
                drCategoryFeature = drCategoryFeatures[0];
            // otherwise add a new row
            else
            {
                // NewRow gives a detached row with the table's schema and column defaults. It is
                // not in the table until the final Rows.Add, so a failure partway through leaves
                // the table without it.
                drCategoryFeature = dtCategoryFeatures.NewRow();

                // Set only on this branch, so every later check can tell a fresh row from one
                // already found in the table.
                blnNewRecord = true;
            }

            // Soft Delete strategy being used
            drCategoryFeature["IsDeleted"] = false;

            // AcceptChanges on an existing row makes its state Unchanged and copies the current
            // values, including the IsDeleted reset just made, into its original version. Any
            // edits made before this point stop being pending changes, and the writes below are
            // measured against this baseline. A new row skips this because it is still detached.
            if (!blnNewRecord)
                drCategoryFeature.AcceptChanges();

            // Keys are rewritten even on a matched row. The raw categoryID is stored here, not the
            // quote-doubled form used only inside the filter.
            SetFieldValue(drCategoryFeature, "SiteID", siteCode.ToString());
            SetFieldValue(drCategoryFeature, "CategoryID", categoryID);

            // Values passed through ToString are stored as text, with an empty string rather than
            // null when the Specified flag is false. Unspecified text columns therefore hold ""
            // while unspecified bool and int columns hold null.
            SetFieldValue(drCategoryFeature, "AdFormatEnabled", (categoryFeature.AdFormatEnabledSpecified) ? categoryFeature.AdFormatEnabled.ToString() : String.Empty);

            SetFieldValue(drCategoryFeature, "AttributeConversionEnabled", (categoryFeature.AttributeConversionEnabledSpecified) ? categoryFeature.AttributeConversionEnabled.ToString() : String.Empty);

            // Casting the false branch to bool? gives the whole conditional the type bool?, so the
            // flag value is lifted. When BestOfferAutoAcceptEnabledSpecified is false the column
            // gets null even if the bool itself is true.
            SetFieldValue(drCategoryFeature, "BestOfferAutoAcceptEnabled", (categoryFeature.BestOfferAutoAcceptEnabledSpecified) ? categoryFeature.BestOfferAutoAcceptEnabled : (bool?)null);

            SetFieldValue(drCategoryFeature, "BestOfferAutoDeclineEnabled", (categoryFeature.BestOfferAutoDeclineEnabledSpecified) ? categoryFeature.BestOfferAutoDeclineEnabled : (bool?)null);

            SetFieldValue(drCategoryFeature, "BestOfferCounterEnabled", (categoryFeature.BestOfferCounterEnabledSpecified) ? categoryFeature.BestOfferCounterEnabled : (bool?)null);

            SetFieldValue(drCategoryFeature, "BestOfferEnabled", (categoryFeature.BestOfferEnabledSpecified) ? categoryFeature.BestOfferEnabled : (bool?)null);

            SetFieldValue(drCategoryFeature, "BuyerGuaranteeEnabled", (categoryFeature.BuyerGuaranteeEnabledSpecified) ? categoryFeature.BuyerGuaranteeEnabled : (bool?)null);

            SetFieldValue(drCategoryFeature, "ClassifiedAdAutoAcceptEnabled", (categoryFeature.ClassifiedAdAutoAcceptEnabledSpecified) ? categoryFeature.ClassifiedAdAutoAcceptEnabled : (bool?)null);

            SetFieldValue(drCategoryFeature, "ClassifiedAdAutoDeclineEnabled", (categoryFeature.ClassifiedAdAutoDeclineEnabledSpecified) ? categoryFeature.ClassifiedAdAutoDeclineEnabled : (bool?)null);

            // This member uses the text pattern, not the nullable-bool pattern of its neighbours,
            // so its column receives a string or "".
            SetFieldValue(drCategoryFeature, "ClassifiedAdBestOfferEnabled", (categoryFeature.ClassifiedAdBestOfferEnabledSpecified) ? categoryFeature.ClassifiedAdBestOfferEnabled.ToString() : String.Empty);

            SetFieldValue(drCategoryFeature, "ClassifiedAdCompanyNameEnabled", (categoryFeature.ClassifiedAdCompanyNameEnabledSpecified) ? categoryFeature.ClassifiedAdCompanyNameEnabled : (bool?)null);

            SetFieldValue(drCategoryFeature, "ClassifiedAdContactByAddressEnabled", (categoryFeature.ClassifiedAdContactByAddressEnabledSpecified) ? categoryFeature.ClassifiedAdContactByAddressEnabled : (bool?)null);

            SetFieldValue(drCategoryFeature, "ClassifiedAdContactByEmailEnabled", (categoryFeature.ClassifiedAdContactByEmailEnabledSpecified) ? categoryFeature.ClassifiedAdContactByEmailEnabled : (bool?)null);

            SetFieldValue(drCategoryFeature, "ClassifiedAdContactByPhoneEnabled", (categoryFeature.ClassifiedAdContactByPhoneEnabledSpecified) ? categoryFeature.ClassifiedAdContactByPhoneEnabled : (bool?)null);

            SetFieldValue(drCategoryFeature, "ClassifiedAdCounterOfferEnabled", (categoryFeature.ClassifiedAdCounterOfferEnabledSpecified) ? categoryFeature.ClassifiedAdCounterOfferEnabled : (bool?)null);

            SetFieldValue(drCategoryFeature, "ClassifiedAdPaymentMethodEnabled", (categoryFeature.ClassifiedAdPaymentMethodEnabledSpecified) ? categoryFeature.ClassifiedAdPaymentMethodEnabled.ToString() : String.Empty);

            SetFieldValue(drCategoryFeature, "ClassifiedAdPayPerLeadEnabled", (categoryFeature.ClassifiedAdPayPerLeadEnabledSpecified) ? categoryFeature.ClassifiedAdPayPerLeadEnabled : (bool?)null);

            // Same null-when-unspecified rule for integers: a phone count of 0 with its flag false
            // is stored as null, not 0.
            SetFieldValue(drCategoryFeature, "ClassifiedAdPhoneCount", (categoryFeature.ClassifiedAdPhoneCountSpecified) ? categoryFeature.ClassifiedAdPhoneCount : (int?)null);

            SetFieldValue(drCategoryFeature, "ClassifiedAdShippingMethodEnabled", (categoryFeature.ClassifiedAdShippingMethodEnabledSpecified) ? categoryFeature.ClassifiedAdShippingMethodEnabled : (bool?)null);

            SetFieldValue(drCategoryFeature, "ClassifiedAdStreetCount", (categoryFeature.ClassifiedAdStreetCountSpecified) ? categoryFeature.ClassifiedAdStreetCount : (int?)null);

            SetFieldValue(drCategoryFeature, "CombinedFixedPriceTreatmentEnabled", (categoryFeature.CombinedFixedPriceTreatmentEnabledSpecified) ? categoryFeature.CombinedFixedPriceTreatmentEnabled : (bool?)null);

            // Passed straight through with no Specified check, so whatever the member holds, null
            // included, goes to SetFieldValue unchanged.
            SetFieldValue(drCategoryFeature, "CompatibleVehicleType", categoryFeature.CompatibleVehicleType);

            SetFieldValue(drCategoryFeature, "ConditionEnabled", (categoryFeature.ConditionEnabledSpecified) ? categoryFeature.ConditionEnabled.ToString() : String.Empty);

            // A missing ConditionValues block falls to the else branch and stores "", which also
            // clears an earlier value on a matched row.
            if (categoryFeature.ConditionValues != null)
            {
                StringBuilder sbConditionValues = new StringBuilder();

                // Layout: "ConditionHelpURL=<url>||IDsAndNames=" followed by "<id>,<name>;|;" for
                // each condition. A null help URL concatenates as nothing, giving
                // "ConditionHelpURL=||...".
                sbConditionValues.Append("ConditionHelpURL=" + categoryFeature.ConditionValues.ConditionHelpURL);

                sbConditionValues.Append("||");

                sbConditionValues.Append("IDsAndNames=");

                foreach (ConditionType conditionTypeTemp in categoryFeature.ConditionValues.Condition)
                {
                    // Conditions without a specified ID are skipped entirely, including their
                    // display name. Example: IDs 1 and 2 named X and Y give
                    // "IDsAndNames=1,X;|;2,Y;|;", with the separator after every entry, the last
                    // one included.
                    if (conditionTypeTemp.IDSpecified)
                    {
                        sbConditionValues.Append(conditionTypeTemp.ID);

                        sbConditionValues.Append(",");

                        sbConditionValues.Append(conditionTypeTemp.DisplayName);

                        sbConditionValues.Append(";|;");
                    }
                }

                SetFieldValue(drCategoryFeature, "ConditionValues", sbConditionValues.ToString());
            }
            else
            {
                // An empty string, not null, marks absent condition data, unlike the nullable
                // scalar columns.
                SetFieldValue(drCategoryFeature, "ConditionValues", String.Empty);
            }

            SetFieldValue(drCategoryFeature, "CrossBorderTradeAustraliaEnabled", (categoryFeature.CrossBorderTradeAustraliaEnabledSpecified) ? categoryFeature.CrossBorderTradeAustraliaEnabled : (bool?)null);

            SetFieldValue(drCategoryFeature, "CrossBorderTradeGBEnabled", (categoryFeature.CrossBorderTradeGBEnabledSpecified) ? categoryFeature.CrossBorderTradeGBEnabled : (bool?)null);

            SetFieldValue(drCategoryFeature, "CrossBorderTradeNorthAmericaEnabled", (categoryFeature.CrossBorderTradeNorthAmericaEnabledSpecified) ? categoryFeature.CrossBorderTradeNorthAmericaEnabled : (bool?)null);

            SetFieldValue(drCategoryFeature, "DepositSupported", (categoryFeature.DepositSupportedSpecified) ? categoryFeature.DepositSupported : (bool?)null);

            SetFieldValue(drCategoryFeature, "DutchBINEnabled", (categoryFeature.DutchBINEnabledSpecified) ? categoryFeature.DutchBINEnabled : (bool?)null);

            // Text pattern again: the value's ToString name or "".
            SetFieldValue(drCategoryFeature, "eBayMotorsProAdFormatEnabled", (categoryFeature.eBayMotorsProAdFormatEnabledSpecified) ? categoryFeature.eBayMotorsProAdFormatEnabled.ToString() : String.Empty);

            SetFieldValue(drCategoryFeature, "eBayMotorsProAutoAcceptEnabled", (categoryFeature.eBayMotorsProAutoAcceptEnabledSpecified) ? categoryFeature.eBayMotorsProAutoAcceptEnabled : (bool?)null);

            SetFieldValue(drCategoryFeature, "eBayMotorsProAutoDeclineEnabled", (categoryFeature.eBayMotorsProAutoDeclineEnabledSpecified) ? categoryFeature.eBayMotorsProAutoDeclineEnabled : (bool?)null);

            SetFieldValue(drCategoryFeature, "eBayMotorsProBestOfferEnabled", (categoryFeature.eBayMotorsProBestOfferEnabledSpecified) ? categoryFeature.eBayMotorsProBestOfferEnabled.ToString() : String.Empty);

            SetFieldValue(drCategoryFeature, "eBayMotorsProCompanyNameEnabled", (categoryFeature.eBayMotorsProCompanyNameEnabledSpecified) ? categoryFeature.eBayMotorsProCompanyNameEnabled : (bool?)null);

            SetFieldValue(drCategoryFeature, "eBayMotorsProContactByAddressEnabled", (categoryFeature.eBayMotorsProContactByAddressEnabledSpecified) ? categoryFeature.eBayMotorsProContactByAddressEnabled : (bool?)null);

            SetFieldValue(drCategoryFeature, "eBayMotorsProContactByEmailEnabled", (categoryFeature.eBayMotorsProContactByEmailEnabledSpecified) ? categoryFeature.eBayMotorsProContactByEmailEnabled : (bool?)null);

            SetFieldValue(drCategoryFeature, "eBayMotorsProContactByPhoneEnabled", (categoryFeature.eBayMotorsProContactByPhoneEnabledSpecified) ? categoryFeature.eBayMotorsProContactByPhoneEnabled : (bool?)null);

            SetFieldValue(drCategoryFeature, "eBayMotorsProCounterOfferEnabled", (categoryFeature.eBayMotorsProCounterOfferEnabledSpecified) ? categoryFeature.eBayMotorsProCounterOfferEnabled : (bool?)null);

            // Same text handling, so this column holds a name string rather than a bool.
            SetFieldValue(drCategoryFeature, "eBayMotorsProPaymentMethodCheckOutEnabled", (categoryFeature.eBayMotorsProPaymentMethodCheckOutEnabledSpecified) ? categoryFeature.eBayMotorsProPaymentMethodCheckOutEnabled.ToString() : String.Empty);

            SetFieldValue(drCategoryFeature, "eBayMotorsProPhoneCount", (categoryFeature.eBayMotorsProPhoneCountSpecified) ? categoryFeature.eBayMotorsProPhoneCount : (int?)null);

            SetFieldValue(drCategoryFeature, "eBayMotorsProSellerContactDetailsEnabled", (categoryFeature.eBayMotorsProSellerContactDetailsEnabledSpecified) ? categoryFeature.eBayMotorsProSellerContactDetailsEnabled : (bool?)null);

            SetFieldValue(drCategoryFeature, "eBayMotorsProShippingMethodEnabled", (categoryFeature.eBayMotorsProShippingMethodEnabledSpecified) ? categoryFeature.eBayMotorsProShippingMethodEnabled : (bool?)null);

            SetFieldValue(drCategoryFeature, "eBayMotorsProStreetCount", (categoryFeature.eBayMotorsProStreetCountSpecified) ? categoryFeature.eBayMotorsProStreetCount : (int?)null);

            SetFieldValue(drCategoryFeature, "ExpressConditionRequired", (categoryFeature.ExpressConditionRequiredSpecified) ? categoryFeature.ExpressConditionRequired : (bool?)null);

            SetFieldValue(drCategoryFeature, "ExpressEnabled", (categoryFeature.ExpressEnabledSpecified) ? categoryFeature.ExpressEnabled : (bool?)null);

            SetFieldValue(drCategoryFeature, "ExpressPicturesRequired", (categoryFeature.ExpressPicturesRequiredSpecified) ? categoryFeature.ExpressPicturesRequired : (bool?)null);

            SetFieldValue(drCategoryFeature, "FreeGalleryPlusEnabled", (categoryFeature.FreeGalleryPlusEnabledSpecified) ? categoryFeature.FreeGalleryPlusEnabled : (bool?)null);

            SetFieldValue(drCategoryFeature, "FreePicturePackEnabled", (categoryFeature.FreePicturePackEnabledSpecified) ? categoryFeature.FreePicturePackEnabled : (bool?)null);

            // Durations are joined with a comma after each one, so values A and B give "A,B," with
            // a trailing comma. An empty list gives "", the same as the missing-block case.
            if (categoryFeature.GalleryFeaturedDurations != null)
            {
                StringBuilder sbGalleryFeaturedDurations = new StringBuilder();

                foreach (String duration in categoryFeature.GalleryFeaturedDurations.Duration)
                {
                    sbGalleryFeaturedDurations.Append(duration);

                    sbGalleryFeaturedDurations.Append(",");
                }

                SetFieldValue(drCategoryFeature, "GalleryFeaturedDurations", sbGalleryFeaturedDurations.ToString());
            }
            else
            {
                SetFieldValue(drCategoryFeature, "GalleryFeaturedDurations", String.Empty);
            }

            SetFieldValue(drCategoryFeature, "GlobalShippingEnabled", (categoryFeature.GlobalShippingEnabledSpecified) ? categoryFeature.GlobalShippingEnabled : (bool?)null);

            // The amount and its currency code are written only when the cost object exists. There
            // is no else branch, so on a matched row an earlier amount and currency stay as they
            // were when the feature omits this cost. The same holds for groups 2 and 3 and for
            // MaxFlatShippingCost below.
            if (categoryFeature.Group1MaxFlatShippingCost != null)
            {
                SetFieldValue(drCategoryFeature, "Group1MaxFlatShippingCost", (categoryFeature.Group1MaxFlatShippingCost.Value));

                // The currency is stored as the name from currencyID.ToString, in its own column
                // beside the amount.
                SetFieldValue(drCategoryFeature, "Group1MaxFlatShippingCostCurrency", categoryFeature.Group1MaxFlatShippingCost.currencyID.ToString());
            }

            if (categoryFeature.Group2MaxFlatShippingCost != null)
            {
                SetFieldValue(drCategoryFeature, "Group2MaxFlatShippingCost", (categoryFeature.Group2MaxFlatShippingCost.Value));

                SetFieldValue(drCategoryFeature, "Group2MaxFlatShippingCostCurrency", categoryFeature.Group2MaxFlatShippingCost.currencyID.ToString());
            }

            if (categoryFeature.Group3MaxFlatShippingCost != null)
            {
                SetFieldValue(drCategoryFeature, "Group3MaxFlatShippingCost", (categoryFeature.Group3MaxFlatShippingCost.Value));

                SetFieldValue(drCategoryFeature, "Group3MaxFlatShippingCostCurrency", categoryFeature.Group3MaxFlatShippingCost.currencyID.ToString());
            }

            SetFieldValue(drCategoryFeature, "HandlingTimeEnabled", (categoryFeature.HandlingTimeEnabledSpecified) ? categoryFeature.HandlingTimeEnabled : (bool?)null);

            SetFieldValue(drCategoryFeature, "HomePageFeaturedEnabled", (categoryFeature.HomePageFeaturedEnabledSpecified) ? categoryFeature.HomePageFeaturedEnabled : (bool?)null);

            // Stored as its ToString name or "", like the other text-pattern fields.
            SetFieldValue(drCategoryFeature, "INEscrowWorkflowTimeline", (categoryFeature.INEscrowWorkflowTimelineSpecified) ? categoryFeature.INEscrowWorkflowTimeline.ToString() : String.Empty);

            SetFieldValue(drCategoryFeature, "ItemCompatibilityEnabled", (categoryFeature.ItemCompatibilityEnabledSpecified) ? categoryFeature.ItemCompatibilityEnabled.ToString() : String.Empty);

            SetFieldValue(drCategoryFeature, "ItemSpecificsEnabled", (categoryFeature.ItemSpecificsEnabledSpecified) ? categoryFeature.ItemSpecificsEnabled.ToString() : String.Empty);

            // Each entry with typeSpecified becomes "Type=<type>,Value=<value>||", and entries
            // without it are dropped. Example: types T1 and T2 with values 7 and 30 give
            // "Type=T1,Value=7||Type=T2,Value=30||", with the separator after the last entry too.
            if (categoryFeature.ListingDuration != null)
            {
                StringBuilder sbListingDuration = new StringBuilder();

                foreach (ListingDurationReferenceType listingDuration in categoryFeature.ListingDuration)
                {
                    if (listingDuration.typeSpecified)
                    {
                        sbListingDuration.Append("Type=" + listingDuration.type.ToString());

                        sbListingDuration.Append(",");

                        sbListingDuration.Append("Value=" + listingDuration.Value);

                        sbListingDuration.Append("||");
                    }
                }

                SetFieldValue(drCategoryFeature, "ListingDuration", sbListingDuration.ToString());
            }
            else
            {
                // No ListingDuration list stores "", which overwrites any earlier value on a
                // matched row.
                SetFieldValue(drCategoryFeature, "ListingDuration", String.Empty);
            }

            SetFieldValue(drCategoryFeature, "LocalMarketAdFormatEnabled", (categoryFeature.LocalMarketAdFormatEnabledSpecified) ? categoryFeature.LocalMarketAdFormatEnabled.ToString() : String.Empty);

            SetFieldValue(drCategoryFeature, "LocalMarketAutoAcceptEnabled", (categoryFeature.LocalMarketAutoAcceptEnabledSpecified) ? categoryFeature.LocalMarketAutoAcceptEnabled : (bool?)null);

            SetFieldValue(drCategoryFeature, "LocalMarketAutoDeclineEnabled", (categoryFeature.LocalMarketAutoDeclineEnabledSpecified) ? categoryFeature.LocalMarketAutoDeclineEnabled : (bool?)null);

            SetFieldValue(drCategoryFeature, "LocalMarketBestOfferEnabled", (categoryFeature.LocalMarketBestOfferEnabledSpecified) ? categoryFeature.LocalMarketBestOfferEnabled.ToString() : String.Empty);

            SetFieldValue(drCategoryFeature, "LocalMarketCompanyNameEnabled", (categoryFeature.LocalMarketCompanyNameEnabledSpecified) ? categoryFeature.LocalMarketCompanyNameEnabled : (bool?)null);

            SetFieldValue(drCategoryFeature, "LocalMarketContactByAddressEnabled", (categoryFeature.LocalMarketContactByAddressEnabledSpecified) ? categoryFeature.LocalMarketContactByAddressEnabled : (bool?)null);

            SetFieldValue(drCategoryFeature, "LocalMarketContactByEmailEnabled", (categoryFeature.LocalMarketContactByEmailEnabledSpecified) ? categoryFeature.LocalMarketContactByEmailEnabled : (bool?)null);

            SetFieldValue(drCategoryFeature, "LocalMarketContactByPhoneEnabled", (categoryFeature.LocalMarketContactByPhoneEnabledSpecified) ? categoryFeature.LocalMarketContactByPhoneEnabled : (bool?)null);

            SetFieldValue(drCategoryFeature, "LocalMarketCounterOfferEnabled", (categoryFeature.LocalMarketCounterOfferEnabledSpecified) ? categoryFeature.LocalMarketCounterOfferEnabled : (bool?)null);

            // Nullable-bool pattern, unlike the NonSubscription and other subscription fields
            // further down, which are stored as text.
            SetFieldValue(drCategoryFeature, "LocalMarketNonSubscription", (categoryFeature.LocalMarketNonSubscriptionSpecified) ? categoryFeature.LocalMarketNonSubscription : (bool?)null);

            SetFieldValue(drCategoryFeature, "LocalMarketPaymentMethodCheckOutEnabled", (categoryFeature.LocalMarketPaymentMethodCheckOutEnabledSpecified) ? categoryFeature.LocalMarketPaymentMethodCheckOutEnabled.ToString() : String.Empty);

            SetFieldValue(drCategoryFeature, "LocalMarketPhoneCount", (categoryFeature.LocalMarketPhoneCountSpecified) ? categoryFeature.LocalMarketPhoneCount : (int?)null);

            SetFieldValue(drCategoryFeature, "LocalMarketPremiumSubscription", (categoryFeature.LocalMarketPremiumSubscriptionSpecified) ? categoryFeature.LocalMarketPremiumSubscription : (bool?)null);

            SetFieldValue(drCategoryFeature, "LocalMarketRegularSubscription", (categoryFeature.LocalMarketRegularSubscriptionSpecified) ? categoryFeature.LocalMarketRegularSubscription : (bool?)null);

            SetFieldValue(drCategoryFeature, "LocalMarketSellerContactDetailsEnabled", (categoryFeature.LocalMarketSellerContactDetailsEnabledSpecified) ? categoryFeature.LocalMarketSellerContactDetailsEnabled : (bool?)null);

            SetFieldValue(drCategoryFeature, "LocalMarketShippingMethodEnabled", (categoryFeature.LocalMarketShippingMethodEnabledSpecified) ? categoryFeature.LocalMarketShippingMethodEnabled : (bool?)null);

            SetFieldValue(drCategoryFeature, "LocalMarketSpecialitySubscription", (categoryFeature.LocalMarketSpecialitySubscriptionSpecified) ? categoryFeature.LocalMarketSpecialitySubscription : (bool?)null);

            SetFieldValue(drCategoryFeature, "LocalMarketStreetCount", (categoryFeature.LocalMarketStreetCountSpecified) ? categoryFeature.LocalMarketStreetCount : (int?)null);

            // Same keep-old-value behaviour as the group costs: nothing is written when the cost
            // object is null.
            if (categoryFeature.MaxFlatShippingCost != null)
            {
                SetFieldValue(drCategoryFeature, "MaxFlatShippingCost", (categoryFeature.MaxFlatShippingCost.Value));

                SetFieldValue(drCategoryFeature, "MaxFlatShippingCostCurrency", categoryFeature.MaxFlatShippingCost.currencyID.ToString());
            }

            SetFieldValue(drCategoryFeature, "MaxGranularFitmentCount", (categoryFeature.MaxGranularFitmentCountSpecified) ? categoryFeature.MaxGranularFitmentCount : (int?)null);

            SetFieldValue(drCategoryFeature, "MaxItemCompatibility", (categoryFeature.MaxItemCompatibilitySpecified) ? categoryFeature.MaxItemCompatibility : (int?)null);

            // MinimumReservePrice is carried as double?, so an unspecified price is null rather
            // than 0.
            SetFieldValue(drCategoryFeature, "MinimumReservePrice", (categoryFeature.MinimumReservePriceSpecified) ? categoryFeature.MinimumReservePrice : (double?)null);

            SetFieldValue(drCategoryFeature, "MinItemCompatibility", (categoryFeature.MinItemCompatibilitySpecified) ? categoryFeature.MinItemCompatibility : (int?)null);

            // Text form, so this column holds the value's ToString name or "", not a bool.
            SetFieldValue(drCategoryFeature, "NonSubscription", (categoryFeature.NonSubscriptionSpecified) ? categoryFeature.NonSubscription.ToString() : String.Empty);

            SetFieldValue(drCategoryFeature, "PaisaPayFullEscrowEnabled", (categoryFeature.PaisaPayFullEscrowEnabledSpecified) ? categoryFeature.PaisaPayFullEscrowEnabled : (bool?)null);

            // Unlike the other lists, a null PaymentMethod writes nothing, so a matched row keeps
            // its earlier payment list.
            if (categoryFeature.PaymentMethod != null)
            {
                StringBuilder sbPaymentMethod = new StringBuilder();

                foreach (BuyerPaymentMethodCodeType payment in categoryFeature.PaymentMethod)
                {
                    // The separator goes only between entries: methods A and B give "A;|;B" with
                    // no trailing separator. An empty array gives "".
                    if (sbPaymentMethod.Length > 0)
                    {
                        sbPaymentMethod.Append(";|;");
                    }

                    sbPaymentMethod.Append(payment.ToString());
                }                

                SetFieldValue(drCategoryFeature, "PaymentMethod", sbPaymentMethod.ToString());
            }

            // Group-type values are stored by ToString name or "", matching the other text
            // columns.
            SetFieldValue(drCategoryFeature, "PaymentOptionsGroup", (categoryFeature.PaymentOptionsGroupSpecified) ? categoryFeature.PaymentOptionsGroup.ToString() : String.Empty);

            SetFieldValue(drCategoryFeature, "PaymentProfileCategoryGroup", (categoryFeature.PaymentProfileCategoryGroupSpecified) ? categoryFeature.PaymentProfileCategoryGroup.ToString() : String.Empty);

            SetFieldValue(drCategoryFeature, "PayPalBuyerProtectionEnabled", (categoryFeature.PayPalBuyerProtectionEnabledSpecified) ? categoryFeature.PayPalBuyerProtectionEnabled : (bool?)null);

            SetFieldValue(drCategoryFeature, "PayPalRequired", (categoryFeature.PayPalRequiredSpecified) ? categoryFeature.PayPalRequired : (bool?)null);

            SetFieldValue(drCategoryFeature, "PayPalRequiredForStoreOwner", (categoryFeature.PayPalRequiredForStoreOwnerSpecified) ? categoryFeature.PayPalRequiredForStoreOwner : (bool?)null);

            SetFieldValue(drCategoryFeature, "PremiumSubscription", (categoryFeature.PremiumSubscriptionSpecified) ? categoryFeature.PremiumSubscription.ToString() : String.Empty);

            SetFieldValue(drCategoryFeature, "ProductCreationEnabled", (categoryFeature.ProductCreationEnabledSpecified) ? categoryFeature.ProductCreationEnabled.ToString() : String.Empty);

            SetFieldValue(drCategoryFeature, "ProPackEnabled", (categoryFeature.ProPackEnabledSpecified) ? categoryFeature.ProPackEnabled : (bool?)null);

            SetFieldValue(drCategoryFeature, "ProPackPlusEnabled", (categoryFeature.ProPackPlusEnabledSpecified) ? categoryFeature.ProPackPlusEnabled : (bool?)null);

            SetFieldValue(drCategoryFeature, "RegularSubscription", (categoryFeature.RegularSubscriptionSpecified) ? categoryFeature.RegularSubscription.ToString() : String.Empty);

            SetFieldValue(drCategoryFeature, "ReturnPolicyEnabled", (categoryFeature.ReturnPolicyEnabledSpecified) ? categoryFeature.ReturnPolicyEnabled : (bool?)null);

            // Same text handling as the payment and shipping profile groups.
            SetFieldValue(drCategoryFeature, "ReturnPolicyProfileCategoryGroup", (categoryFeature.ReturnPolicyProfileCategoryGroupSpecified) ? categoryFeature.ReturnPolicyProfileCategoryGroup.ToString() : String.Empty);

            SetFieldValue(drCategoryFeature, "RevisePriceAllowed", (categoryFeature.RevisePriceAllowedSpecified) ? categoryFeature.RevisePriceAllowed : (bool?)null);

            SetFieldValue(drCategoryFeature, "ReviseQuantityAllowed", (categoryFeature.ReviseQuantityAllowedSpecified) ? categoryFeature.ReviseQuantityAllowed : (bool?)null);

            SetFieldValue(drCategoryFeature, "SafePaymentRequired", (categoryFeature.SafePaymentRequiredSpecified) ? categoryFeature.SafePaymentRequired : (bool?)null);

            SetFieldValue(drCategoryFeature, "SellerContactDetailsEnabled", (categoryFeature.SellerContactDetailsEnabledSpecified) ? categoryFeature.SellerContactDetailsEnabled : (bool?)null);

            // Text pattern: name string or "" when the flag is false.
            SetFieldValue(drCategoryFeature, "ShippingProfileCategoryGroup", (categoryFeature.ShippingProfileCategoryGroupSpecified) ? categoryFeature.ShippingProfileCategoryGroup.ToString() : String.Empty);

            SetFieldValue(drCategoryFeature, "ShippingTermsRequired", (categoryFeature.ShippingTermsRequiredSpecified) ? categoryFeature.ShippingTermsRequired : (bool?)null);

            SetFieldValue(drCategoryFeature, "SkypeMeNonTransactionalEnabled", (categoryFeature.SkypeMeNonTransactionalEnabledSpecified) ? categoryFeature.SkypeMeNonTransactionalEnabled : (bool?)null);

            SetFieldValue(drCategoryFeature, "SkypeMeTransactionalEnabled", (categoryFeature.SkypeMeTransactionalEnabledSpecified) ? categoryFeature.SkypeMeTransactionalEnabled : (bool?)null);

            SetFieldValue(drCategoryFeature, "SpecialitySubscription", (categoryFeature.SpecialitySubscriptionSpecified) ? categoryFeature.SpecialitySubscription.ToString() : String.Empty);

            SetFieldValue(drCategoryFeature, "StoreInventoryEnabled", (categoryFeature.StoreInventoryEnabledSpecified) ? categoryFeature.StoreInventoryEnabled : (bool?)null);

            // Same comma-after-each layout as GalleryFeaturedDurations: values A and B give
            // "A,B,". A missing block gives "".
            if (categoryFeature.StoreOwnerExtendedListingDurations != null)
            {
                StringBuilder sbStoreOwnerExtendedListingDurations = new StringBuilder();

                foreach (String duration in categoryFeature.StoreOwnerExtendedListingDurations.Duration)
                {
                    sbStoreOwnerExtendedListingDurations.Append(duration);

                    sbStoreOwnerExtendedListingDurations.Append(",");
                }

                SetFieldValue(drCategoryFeature, "StoreOwnerExtendedListingDurations", sbStoreOwnerExtendedListingDurations.ToString());
            }
            else
            {
                SetFieldValue(drCategoryFeature, "StoreOwnerExtendedListingDurations", String.Empty);
            }

            SetFieldValue(drCategoryFeature, "TransactionConfirmationRequestEnabled", (categoryFeature.TransactionConfirmationRequestEnabledSpecified) ? categoryFeature.TransactionConfirmationRequestEnabled : (bool?)null);

            SetFieldValue(drCategoryFeature, "UserConsentRequired", (categoryFeature.UserConsentRequiredSpecified) ? categoryFeature.UserConsentRequired : (bool?)null);

            // Nullable-bool pattern continues through the rest of the method, except the text
            // fields for EAN, ISBN and UPC.
            SetFieldValue(drCategoryFeature, "ValueCategory", (categoryFeature.ValueCategorySpecified) ? categoryFeature.ValueCategory : (bool?)null);

            SetFieldValue(drCategoryFeature, "VariationsEnabled", (categoryFeature.VariationsEnabledSpecified) ? categoryFeature.VariationsEnabled : (bool?)null);

            SetFieldValue(drCategoryFeature, "VINSupported", (categoryFeature.VINSupportedSpecified) ? categoryFeature.VINSupported : (bool?)null);

            SetFieldValue(drCategoryFeature, "VRMSupported", (categoryFeature.VRMSupportedSpecified) ? categoryFeature.VRMSupported : (bool?)null);

            SetFieldValue(drCategoryFeature, "ValuePackEnabled", (categoryFeature.ValuePackEnabledSpecified) ? categoryFeature.ValuePackEnabled : (bool?)null);

            SetFieldValue(drCategoryFeature, "AdditionalCompatibilityEnabled", (categoryFeature.AdditionalCompatibilityEnabledSpecified) ? categoryFeature.AdditionalCompatibilityEnabled : (bool?)null);

            SetFieldValue(drCategoryFeature, "BrandMPNIdentifierEnabled", (categoryFeature.BrandMPNIdentifierEnabledSpecified) ? categoryFeature.BrandMPNIdentifierEnabled : (bool?)null);

            // Stored as text via ToString, so the EAN, ISBN and UPC columns hold names or "", not
            // booleans.
            SetFieldValue(drCategoryFeature, "EANEnabled", (categoryFeature.EANEnabledSpecified) ? categoryFeature.EANEnabled.ToString() : String.Empty);

            SetFieldValue(drCategoryFeature, "ISBNEnabled", (categoryFeature.ISBNEnabledSpecified) ? categoryFeature.ISBNEnabled.ToString() : String.Empty);

            SetFieldValue(drCategoryFeature, "PickupDropOffEnabled", (categoryFeature.PickupDropOffEnabledSpecified) ? categoryFeature.PickupDropOffEnabled : (bool?)null);

            SetFieldValue(drCategoryFeature, "SellerProvidedTitleSupported", (categoryFeature.SellerProvidedTitleSupportedSpecified) ? categoryFeature.SellerProvidedTitleSupported : (bool?)null);

            SetFieldValue(drCategoryFeature, "StoreOwnerExtendedListingDurationsEnabled", (categoryFeature.StoreOwnerExtendedListingDurationsEnabledSpecified) ? categoryFeature.StoreOwnerExtendedListingDurationsEnabled : (bool?)null);

            // Last column write. Everything the row needs is set before the row is added below.
            SetFieldValue(drCategoryFeature, "UPCEnabled", (categoryFeature.UPCEnabledSpecified) ? categoryFeature.UPCEnabled.ToString() : String.Empty);

            // A new row is added only after every column is filled, so any table constraints are
            // checked against the complete row, and the row enters the table in the Added state. A
            // matched row is already in the table and needs no Add.
            if (blnNewRecord)
                dtCategoryFeatures.Rows.Add(drCategoryFeature);
        }
    }
}
