/*
 * Business-logic helpers for the BLManager view model, all static apart from the constructor. Two
 * static lookup tables are filled here: column identifiers to display titles, and features to the
 * lowest subscription level that unlocks them. Most methods follow one pattern: load rows from
 * DbManager as DataTables, edit the DataRows in place, then write them back with
 * DbManager.SaveChanges. Together they relist ended listings under an automation rule, merge two
 * products, build sales reports with a totals row, create storage locations from listing data, and
 * refresh a single order from the eBay API into the database.
 */
using Common;
using eBayAPIManager;
using eBayAPIManager.ebaySvc;
using Main.NormeVel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Main.ViewModel
{
    public partial class BLManager : BaseViewModel
    {
        /// <summary>
        /// Registers the user-facing title for each column identifier constant, giving 18 entries
        /// in all. Unlike AddToMapOfMinSubscriptionLevelNeededByFeatureID, this method does not
        /// check for existing keys before each Add.
        /// </summary>
        private static void BuildMapOfIDColumnNameToItsTitle()
        {
            mapOfIDColumnNameToItsTitle.Add(MEASUREMENT_SYSTEM, "Measurement System");
            mapOfIDColumnNameToItsTitle.Add(AD_TEMPLATE_ID, "Description Template");
            mapOfIDColumnNameToItsTitle.Add(EBAY_USERID_STORE_CATEGORY_ID, "Store Primary Category");
            mapOfIDColumnNameToItsTitle.Add(EBAY_USERID_STORE_CATEGORY2_ID, "Store Secondary Category");
            mapOfIDColumnNameToItsTitle.Add(LISTING_TYPE, "Listing Type");
            mapOfIDColumnNameToItsTitle.Add(LISTING_DURATION, "Duration");
            mapOfIDColumnNameToItsTitle.Add(SITEID_AND_LISTING_DESIGNER_THEME_ID, "Theme");
            mapOfIDColumnNameToItsTitle.Add(WL_PAYMENT_PROFILE_ID, "Payment Profile");
            mapOfIDColumnNameToItsTitle.Add(WL_SHIPPING_PROFILE_ID, "Shipping Profile");
            mapOfIDColumnNameToItsTitle.Add(WL_RETURN_PROFILE_ID, "Return Profile");
            mapOfIDColumnNameToItsTitle.Add(CONSIGNOR_ID, "Consignor");
            mapOfIDColumnNameToItsTitle.Add(CONSIGNOR_POLICY_ID, "Consignor Policy");
            mapOfIDColumnNameToItsTitle.Add(SITE, "Site");
            mapOfIDColumnNameToItsTitle.Add(EBAY_USER_ID, "eBay account");
            mapOfIDColumnNameToItsTitle.Add(STORAGE_LOCATION_ID, "Storage Location");
            mapOfIDColumnNameToItsTitle.Add(RULE_ID, "Rule");
            mapOfIDColumnNameToItsTitle.Add(HIT_COUNTER, "Visitor Counter");
            mapOfIDColumnNameToItsTitle.Add(SHIPPING_PACKAGE, "Shipping Package");
        }

        /// <summary>
        /// Features are grouped by the lowest subscription level that unlocks them, from FreePack
        /// through Beginner and Silver up to Gold. Because the helper keeps the first entry for a
        /// feature, listing a feature a second time further down has no effect.
        /// </summary>
        private static void BuildMapOfMinSubscriptionLevelNeededByFeatureID()
        {
            AddToMapOfMinSubscriptionLevelNeededByFeatureID(FeatureIDEnum.ListingTemplates, SubscriptionLevelEnum.FreePack);
            AddToMapOfMinSubscriptionLevelNeededByFeatureID(FeatureIDEnum.ManageListingsUsingFlatFiles, SubscriptionLevelEnum.FreePack);
            AddToMapOfMinSubscriptionLevelNeededByFeatureID(FeatureIDEnum.ShowPotentialDuplicateListings, SubscriptionLevelEnum.FreePack);
            AddToMapOfMinSubscriptionLevelNeededByFeatureID(FeatureIDEnum.SocialMediaIntegration, SubscriptionLevelEnum.FreePack);
            AddToMapOfMinSubscriptionLevelNeededByFeatureID(FeatureIDEnum.BulkOperations, SubscriptionLevelEnum.FreePack);

            AddToMapOfMinSubscriptionLevelNeededByFeatureID(FeatureIDEnum.UserDefinedFolders, SubscriptionLevelEnum.Beginner);

            AddToMapOfMinSubscriptionLevelNeededByFeatureID(FeatureIDEnum.ADTemplates, SubscriptionLevelEnum.Silver);
            AddToMapOfMinSubscriptionLevelNeededByFeatureID(FeatureIDEnum.CustomDataExportAsFlatFilesForOtherECommerceSites, SubscriptionLevelEnum.Silver);
            AddToMapOfMinSubscriptionLevelNeededByFeatureID(FeatureIDEnum.CustomFields, SubscriptionLevelEnum.Silver);
            AddToMapOfMinSubscriptionLevelNeededByFeatureID(FeatureIDEnum.ListingAndFeedbackAutomationRules, SubscriptionLevelEnum.Silver);
            AddToMapOfMinSubscriptionLevelNeededByFeatureID(FeatureIDEnum.SalesPromotion, SubscriptionLevelEnum.Silver);
            AddToMapOfMinSubscriptionLevelNeededByFeatureID(FeatureIDEnum.WLScheduling, SubscriptionLevelEnum.Silver);
            AddToMapOfMinSubscriptionLevelNeededByFeatureID(FeatureIDEnum.InventoryLabels, SubscriptionLevelEnum.Silver);

            AddToMapOfMinSubscriptionLevelNeededByFeatureID(FeatureIDEnum.ConsignorModule, SubscriptionLevelEnum.Gold);
        }

        /// <summary>
        /// Adds the entry only if the feature is not already mapped, so the first level registered
        /// for a feature wins and later calls for it are silently ignored.
        /// </summary>
        private static void AddToMapOfMinSubscriptionLevelNeededByFeatureID(FeatureIDEnum featureID, SubscriptionLevelEnum subscriptionLevel)
        {
            if (!mapOfMinSubscriptionLevelNeededByFeatureID.ContainsKey(featureID))
            {
                mapOfMinSubscriptionLevelNeededByFeatureID.Add(featureID, subscriptionLevel);
            }
        }

        /// <summary>
        /// Only forwards the owner view model to BaseViewModel.
        /// </summary>
        public BLManager(BaseViewModel owner)
            : base(owner)
        {
        }

        /// <summary>
        /// Returns null when the EmailConfig setting is missing or blank. Otherwise the value is
        /// read as comma-separated Key=Value pairs. Keys are matched case-insensitively, and
        /// unknown keys are skipped. For example "ServerName=mail,Port=25,UseSSL=true" sets
        /// ServerName "mail", Port "25" (kept as a string) and UseSSL true. Fields whose key is
        /// absent keep the defaults of a new EmailConfigDOType.
        /// </summary>
        new public static DataObject.EmailConfigDOType ReadEmailConfig()
        {
            DataObject.EmailConfigDOType result = null;

            string value = DbManager.GetSettingValue(DataObject.SettingNameEnum.EmailConfig);
            if (!string.IsNullOrWhiteSpace(value))
            {
                result = new DataObject.EmailConfigDOType();

                // Values are split on ',' and then on '=', so a value cannot itself contain either
                // character. Anything after a second '=' in a pair is dropped, and every pair
                // needs at least one '=' so that arr[1] exists.
                string[] keyValuePairs = value.Split(",".ToCharArray());
                foreach (string keyValuePair in keyValuePairs)
                {
                    string[] arr = keyValuePair.Split("=".ToCharArray());
                    if (arr[0].Equals("ServerName", StringComparison.CurrentCultureIgnoreCase))
                    {
                        result.ServerName = arr[1];
                    }
                    else if (arr[0].Equals("Port", StringComparison.CurrentCultureIgnoreCase))
                    {
                        result.Port = arr[1];
                    }
                    else if (arr[0].Equals("UserName", StringComparison.CurrentCultureIgnoreCase))
                    {
                        result.UserName = arr[1];
                    }
                    else if (arr[0].Equals("Password", StringComparison.CurrentCultureIgnoreCase))
                    {
                        result.Password = arr[1];
                    }
                    else if (arr[0].Equals("UseSSL", StringComparison.CurrentCultureIgnoreCase))
                    {
                        // Convert.ToBoolean accepts "true" or "false" in any letter case; any
                        // other text throws a FormatException.
                        result.UseSSL = Convert.ToBoolean(arr[1]);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Seeds default data and system tasks. The calls run in this order, so the scheduling plan
        /// is saved only after the system tasks have been queued.
        /// </summary>
        new public static void InitSystem()
        {
            DbManager.InsertDefaultViews();
            DbManager.InsertDefaultAdTemplateTags();
            DbManager.InsertDefaultInvoiceTemplates();
            DbManager.InsertDefaultInvoiceTemplateTags();
            DbManager.InsertSystemTasksInQueue();
            DbManager.SaveSystemTasksSchedulingPlan();
        }

        /// <summary>
        /// Relists an ended listing according to the automation rule linked to it, and records the
        /// outcome in the ListingRules row. Guard checks run first: the rule link exists, the
        /// listing exists, the listing has ended, the rule is enabled, and the optional unsold test
        /// passes. The original listing is then loaded into a CreateListingViewModel in Relist
        /// mode. Quantity, price, scheduling and rule carry-over are adjusted there before the
        /// listing is submitted. Failures come back as error messages in the response; none of the
        /// guard failures throw.
        /// </summary>
        new public static UseCaseResponseType ExecuteListingAutomationRule(long listingID)
        {
            UseCaseResponseType result = new UseCaseResponseType();
            string errorMessage = string.Empty;

            //Getting Rule info
            DataTable dtInfo = DbManager.GetListingRuleByListingID(listingID);
            if (dtInfo == null || dtInfo.Rows.Count == 0)
            {
                errorMessage = "Listing ID: " + listingID.ToString() + " does not have any associated automation rule in database.";
                result.AddErrorMessage(errorMessage);
                return result;
            }

            // Only the first linked rule row is used. ExecutionTime is set in memory here and is
            // written only on the paths that later call SaveChanges on dtInfo.
            DataRow drInfo = dtInfo.Rows[0];
            drInfo["ExecutionTime"] = DateTime.UtcNow;

            //Getting Listing info
            DataTable dtListing = DbManager.GetListingByListingID(listingID);
            if (dtListing == null || dtListing.Rows.Count == 0)
            {
                errorMessage = "Rule execution failed because the listing is no longer in database. Listing ID: " + listingID.ToString();

                // The failure is written into the rule row itself, so the reason stays visible in
                // ListingRules as well as in the returned response.
                drInfo["ExecutionStatus"] = errorMessage;
                DbManager.SaveChanges(dtInfo, DatabaseManager.TableNamesEnum.ListingRules.ToString());

                result.AddErrorMessage(errorMessage);
                return result;
            }
            DataRow drListing = dtListing.Rows[0];

            //Is it time to execute the rule ( i.e. has the listing ended)?
            if (drListing["EndTime"] == DBNull.Value || Convert.ToDateTime(drListing["EndTime"]) > DateTime.UtcNow)
            {
                // A listing with no EndTime, or an EndTime still in the future, returns an empty
                // response. There is no error, nothing is saved, and the ExecutionTime set above
                // is discarded. EndTime is compared with UtcNow, so it is treated as UTC.
                return result;
            }

            // The "as" cast yields null when the column holds DBNull.
            string eBayItemID = drListing["eBayItemID"] as string;
            long ruleID = Convert.ToInt64(drInfo["RuleID"]);

            //Getting rule details
            DataTable dtListingRule = DbManager.GetListingAutomationRuleByID(ruleID);
            DataRow drListingRule = dtListingRule.Rows[0];
            // The "as bool? == true" pattern treats DBNull as false, so a rule whose IsDisabled is
            // null still runs. The later flag checks use the same null-tolerant comparison.
            if (drListingRule["IsDisabled"] as bool? == true)
            {
                errorMessage = "Rule execution failed because the rule is currently disabled. Listing ID: " + listingID.ToString();

                drInfo["ExecutionStatus"] = errorMessage;
                DbManager.SaveChanges(dtInfo, DatabaseManager.TableNamesEnum.ListingRules.ToString());

                result.AddErrorMessage(errorMessage);
                return result;
            }

            // Units already sold for this item; this value drives both the unsold test and the
            // quantity of the relisted listing.
            int quantitySold = DbManager.GetQuantitySoldForItem(eBayItemID);
            int listingQuantity = Convert.ToInt32(drListing["Quantity"]);

            //If OnlyIfUnsold is checked
            if (drListingRule["ExecuteOnlyIfUnsold"] as bool? == true)
            {
                // Only an exact match skips the rule. For example, quantity 5 with 5 sold is
                // skipped, while 5 with 3 sold goes ahead.
                if (quantitySold == listingQuantity)
                {
                    errorMessage = "Rule execution skipped because the listing had no quantity unsold. Listing ID: " + listingID.ToString();

                    drInfo["ExecutionStatus"] = errorMessage;
                    DbManager.SaveChanges(dtInfo, DatabaseManager.TableNamesEnum.ListingRules.ToString());

                    result.AddErrorMessage(errorMessage);
                    return result;
                }
            }

            // The view model is created without an owner and is always closed in the finally
            // block, even when a later step throws.
            CreateListingViewModel vmCreateListingViewModel = new CreateListingViewModel(null);
            try
            {
                // Loads the original listing's values into the view model. The following steps
                // only overwrite the fields the rule asks to change.
                vmCreateListingViewModel.Initialize(Helper.ListingModesEnum.Relist, false, Convert.ToInt64(drListing["ListingID"]));
                long currentProductID = Convert.ToInt64(drListing["ProductID"]);

                string failureMessage = string.Empty;

                //Now using the quantity from the rule to overwrite the one from the original listing if needed
                if (drListingRule["OriginalQuantity"] as bool? == false)
                {
                    // Relists only the remaining units, for example 5 listed minus 3 sold gives 2.
                    // A null OriginalQuantity keeps the original quantity, because null is not
                    // equal to false.
                    vmCreateListingViewModel.SelectFormatAndPricingViewModelObj.Quantity = listingQuantity - quantitySold;
                }

                //Now using the price from the rule to overwrite the one from the original listing if needed
                if (drListingRule["OriginalPrice"] as bool? == false && drListingRule["NewPricePercentage"] != DBNull.Value)
                {
                    // A bound of 0 or less disables that side of the clamp below.
                    double minPrice = Convert.ToDouble(drListingRule["MinPrice"]);
                    double maxPrice = Convert.ToDouble(drListingRule["MaxPrice"]);

                    // For auctions the start price and the Buy It Now price are adjusted
                    // independently, and each only when it has a value.
                    if (vmCreateListingViewModel.SelectFormatAndPricingViewModelObj.IsAuction)
                    {
                        if (vmCreateListingViewModel.SelectFormatAndPricingViewModelObj.StartPrice.HasValue)
                        {
                            double startPrice = vmCreateListingViewModel.SelectFormatAndPricingViewModelObj.StartPrice.Value;
                            // The percentage is applied relative to the current price. For example
                            // 10 with NewPricePercentage -20 gives 10 + 10 × (-0.2) = 8. With
                            // MaxPrice 7 it is clamped to 7; with MinPrice 9 it is raised to 9.
                            // The max bound is tested first, and the min bound only when the max
                            // did not apply.
                            startPrice += startPrice * (Convert.ToDouble(drListingRule["NewPricePercentage"]) / 100);

                            if (maxPrice > 0 && startPrice > maxPrice)
                            {
                                startPrice = maxPrice;
                            }
                            else if (minPrice > 0 && startPrice < minPrice)
                            {
                                startPrice = minPrice;
                            }

                            vmCreateListingViewModel.SelectFormatAndPricingViewModelObj.StartPrice = startPrice;
                        }

                        if (vmCreateListingViewModel.SelectFormatAndPricingViewModelObj.BINPrice.HasValue)
                        {
                            double binPrice = vmCreateListingViewModel.SelectFormatAndPricingViewModelObj.BINPrice.Value;
                            // The same formula and clamp, applied to the Buy It Now price.
                            binPrice += binPrice * (Convert.ToDouble(drListingRule["NewPricePercentage"]) / 100);

                            if (maxPrice > 0 && binPrice > maxPrice)
                            {
                                binPrice = maxPrice;
                            }
                            else if (minPrice > 0 && binPrice < minPrice)
                            {
                                binPrice = minPrice;
                            }

                            vmCreateListingViewModel.SelectFormatAndPricingViewModelObj.BINPrice = binPrice;
                        }
                    }
                    else
                    {
                        //Fixed Price multiple and auction single
                        double newPrice = vmCreateListingViewModel.SelectFormatAndPricingViewModelObj.FixedPrice.Value;
                        // The same formula and clamp, applied to the single fixed price used by
                        // the non-auction formats.
                        newPrice += newPrice * (Convert.ToDouble(drListingRule["NewPricePercentage"]) / 100);

                        if (maxPrice > 0 && newPrice > maxPrice)
                        {
                            newPrice = maxPrice;
                        }
                        else if (minPrice > 0 && newPrice < minPrice)
                        {
                            newPrice = minPrice;
                        }

                        vmCreateListingViewModel.SelectFormatAndPricingViewModelObj.FixedPrice = newPrice;
                    }
                }

                //Now determine whether to schedule the relisting of use WL Scheduling if needed
                vmCreateListingViewModel.CreateListingForSchedulingViewModelObj.UseWLScheduling = false;
                // Scheduling is switched off first, so by default the relist goes out immediately.
                // When Immediately is false, the relist time is EndTime plus the rule's Hours and
                // Minutes. For example, an end at 10:00 plus 2 h 30 min gives 12:30. Scheduling is
                // used only if that time is more than one minute ahead of now; otherwise the
                // relist still goes out at once.
                if (drListingRule["Immediately"] as bool? == false)
                {
                    //We add hours and mins to the endtime
                    int hours = Convert.ToInt32(drListingRule["Hours"]);
                    int minutes = Convert.ToInt32(drListingRule["Minutes"]);

                    DateTime relistTime = Convert.ToDateTime(drListing["EndTime"]);
                    relistTime = relistTime.AddHours(hours);
                    relistTime = relistTime.AddMinutes(minutes);

                    if (relistTime > DateTime.UtcNow.AddMinutes(1))
                    {
                        vmCreateListingViewModel.CreateListingForSchedulingViewModelObj.UseWLScheduling = true;
                        vmCreateListingViewModel.CreateListingForSchedulingViewModelObj.ScheduledDateTime = relistTime;
                    }
                }

                //If WillBorrow is false, then RuleID will be empty in new listing.
                //If WillBorrow is true, then the new listing will have the same rule id.
                if (drListingRule["WillBorrow"] as bool? != true)
                {
                    // Clearing the selected rule means the relisted listing is created with no
                    // rule attached. A null WillBorrow counts as false here.
                    vmCreateListingViewModel.SelectListingAutomationRuleViewModelObj.SelectedRule = null;
                }

                bool executionSucceeded = true;

                //Relist
                long relistedListingID;
                // The listing is submitted and committed to the database. On failure, the view
                // model's message becomes the start of the failure text.
                if (!vmCreateListingViewModel.SubmitListingOrTemplate(out relistedListingID, commitToDB: true))
                {
                    failureMessage = vmCreateListingViewModel.Message.Content;
                    executionSucceeded = false;
                }
                // Submission messages are gathered whether or not the submit succeeded. They are
                // joined with line breaks into failureMessage and also copied into the response.
                // As a result, a successful relist that produced warnings stores those messages
                // rather than the success text.
                foreach (AbstractMessageType messageObj in vmCreateListingViewModel.CreateListingSubmissionResultsViewModelObj.MessageCollection.Messages)
                {
                    if (!string.IsNullOrWhiteSpace(failureMessage))
                    {
                        failureMessage += Environment.NewLine;
                    }
                    failureMessage += messageObj.MessageType.ToString() + ": " + messageObj.Content;
                    result.AddMessage(messageObj);
                }

                //update dtinfo and save it to database
                if (executionSucceeded)
                {
                    if (drListingRule["WillBorrow"] as bool? == true)
                    {
                        //Read the relisted listing back from database to attach the rule to it
                        DataTable dt = DbManager.GetListingByeBayItemID(vmCreateListingViewModel.Item.ItemID);
                        // The new listing is located through the eBay item ID that the submission
                        // assigned. If it cannot be found, the rule is simply not attached, and no
                        // error is reported.
                        if(dt != null && dt.Rows.Count > 0)
                        {
                            long newListingID = Convert.ToInt64(dt.Rows[0]["ListingID"]);
                            DbManager.SaveListingRule(newListingID, ruleID);
                        }
                    }

                    // Records the eBay item ID of the relisted item against the rule row.
                    drInfo["eBayItemID"] = vmCreateListingViewModel.Item.ItemID;
                    if (string.IsNullOrWhiteSpace(failureMessage))
                    {
                        drInfo["ExecutionStatus"] = "Rule successfully executed.";
                    }
                    else
                    {
                        drInfo["ExecutionStatus"] = failureMessage;
                    }

                }
                else
                {
                    // On failure the item ID is cleared, so the row does not point at a relisted
                    // item.
                    drInfo["eBayItemID"] = DBNull.Value;
                    drInfo["ExecutionStatus"] = failureMessage;
                }
                // One save covers both outcomes. If it fails, an error is added to the response,
                // but the relist has already been submitted at this point.
                if (!DbManager.SaveChanges(dtInfo, DatabaseManager.TableNamesEnum.ListingRules.ToString()))
                {
                    errorMessage = "An error occurred updating the status of the automation rule on ListingID: " + listingID.ToString();
                    result.AddErrorMessage(errorMessage);
                }
            }
            finally
            {
                // Runs on every exit path from the try, so the view model is closed even when an
                // exception propagates to the caller.
                vmCreateListingViewModel.CloseCommand.ExecuteInCallingThread();
            }


            return result;
        }

        /// <summary>
        /// Fills blank fields of the target product with the source's values, links the source to
        /// the target, then copies the description if the target has none. It returns false if
        /// either product is missing or either save fails. The target is saved before the source,
        /// so a failure on the second save leaves the target already updated. The outcome of the
        /// description step does not affect the return value.
        /// </summary>
        new public static bool MergeProduct(long targetProductID, long sourceProductID)
        {
            DataTable dtTarget = DbManager.GetProductByID(targetProductID);
            DataTable dtSource = DbManager.GetProductByID(sourceProductID);

            if (dtTarget == null || dtTarget.Rows.Count == 0)
            {
                return false;
            }

            if (dtSource == null || dtSource.Rows.Count == 0)
            {
                return false;
            }

            DataRow drTarget = dtTarget.Rows[0];
            DataRow drSource = dtSource.Rows[0];

            string columnName = string.Empty;

            columnName = "SubTitle";
            // For text columns, null, DBNull (which "as string" turns into null), empty and
            // whitespace all count as blank and are replaced.
            if (string.IsNullOrWhiteSpace(drTarget[columnName] as string))
            {
                drTarget[columnName] = drSource[columnName];
            }

            columnName = "ConditionDescription";
            if (string.IsNullOrWhiteSpace(drTarget[columnName] as string))
            {
                drTarget[columnName] = drSource[columnName];
            }

            columnName = "LotSize";
            // For numeric columns only an explicit 0 counts as blank: DBNull is left as it is. For
            // example, a target LotSize of 0 with a source of 3 becomes 3, while a DBNull target
            // LotSize stays DBNull.
            if (drTarget[columnName] != DBNull.Value && Convert.ToInt32(drTarget[columnName]) == 0)
            {
                drTarget[columnName] = drSource[columnName];
            }

            columnName = "MeasurementSystem";
            if (string.IsNullOrWhiteSpace(drTarget[columnName] as string))
            {
                drTarget[columnName] = drSource[columnName];
            }

            columnName = "PackageLength";
            // The package dimensions and weights below follow the same numeric rule: only a stored
            // 0 is replaced.
            if (drTarget[columnName] != DBNull.Value && Convert.ToDecimal(drTarget[columnName]) == 0)
            {
                drTarget[columnName] = drSource[columnName];
            }

            columnName = "PackageWidth";
            if (drTarget[columnName] != DBNull.Value && Convert.ToDecimal(drTarget[columnName]) == 0)
            {
                drTarget[columnName] = drSource[columnName];
            }

            columnName = "PackageHeight";
            if (drTarget[columnName] != DBNull.Value && Convert.ToDecimal(drTarget[columnName]) == 0)
            {
                drTarget[columnName] = drSource[columnName];
            }

            columnName = "WeightMajor";
            if (drTarget[columnName] != DBNull.Value && Convert.ToDecimal(drTarget[columnName]) == 0)
            {
                drTarget[columnName] = drSource[columnName];
            }

            columnName = "WeightMinor";
            if (drTarget[columnName] != DBNull.Value && Convert.ToDecimal(drTarget[columnName]) == 0)
            {
                drTarget[columnName] = drSource[columnName];
            }

            columnName = "UPC";
            if (string.IsNullOrWhiteSpace(drTarget[columnName] as string))
            {
                drTarget[columnName] = drSource[columnName];
            }

            columnName = "ISBN";
            if (string.IsNullOrWhiteSpace(drTarget[columnName] as string))
            {
                drTarget[columnName] = drSource[columnName];
            }

            columnName = "ISBN_13";
            if (string.IsNullOrWhiteSpace(drTarget[columnName] as string))
            {
                drTarget[columnName] = drSource[columnName];
            }

            columnName = "EAN";
            if (string.IsNullOrWhiteSpace(drTarget[columnName] as string))
            {
                drTarget[columnName] = drSource[columnName];
            }

            columnName = "Brand";
            if (string.IsNullOrWhiteSpace(drTarget[columnName] as string))
            {
                drTarget[columnName] = drSource[columnName];
            }

            columnName = "MPN";
            if (string.IsNullOrWhiteSpace(drTarget[columnName] as string))
            {
                drTarget[columnName] = drSource[columnName];
            }

            columnName = "eBayProductReferenceID";
            if (string.IsNullOrWhiteSpace(drTarget[columnName] as string))
            {
                drTarget[columnName] = drSource[columnName];
            }

            columnName = "eBayProductID";
            if (string.IsNullOrWhiteSpace(drTarget[columnName] as string))
            {
                drTarget[columnName] = drSource[columnName];
            }

            columnName = "eBayProductDetailsURL";
            if (string.IsNullOrWhiteSpace(drTarget[columnName] as string))
            {
                drTarget[columnName] = drSource[columnName];
            }

            columnName = "TrackInventory";
            // A false target takes the source's value. The merged flag is therefore true when
            // either product tracks inventory.
            if (Convert.ToBoolean(drTarget[columnName]) == false)
            {
                drTarget[columnName] = drSource[columnName];
            }

            // The target is written first; only after it has been saved is the source marked as
            // merged.
            if (!DbManager.SaveChanges(dtTarget, DatabaseManager.TableNamesEnum.Products.ToString()))
            {
                return false;
            }

            //Now mark the source product as merged
            drSource["MergedIntoProductID"] = drTarget["ProductID"];
            // MergedIntoProductID records which product absorbed the source.
            if (!DbManager.SaveChanges(dtSource, DatabaseManager.TableNamesEnum.Products.ToString()))
            {
                return false;
            }

            // Runs only after both saves have succeeded.
            MergeDescription(drTarget, drSource);
            return true;
        }

        /// <summary>
        /// Acts only when the target's description is blank. In that case the source description is
        /// saved onto the target's ProductID even if it is blank itself. The compressionRequired
        /// output is read and not acted on.
        /// </summary>
        private static void MergeDescription(DataRow drTargetProduct, DataRow drSourceProduct)
        {
            string targetDescription = DbManager.GetProductDescriptionAsString(Convert.ToInt64(drTargetProduct["ProductID"]));
            if (string.IsNullOrWhiteSpace(targetDescription))
            {
                string sourceDescription = DbManager.GetProductDescriptionAsString(Convert.ToInt64(drSourceProduct["ProductID"]));

                DataObject.ProductDOType productDOObj = new DataObject.ProductDOType();

                productDOObj.ProductID = Convert.ToInt64(drTargetProduct["ProductID"]);
                productDOObj.Description = sourceDescription;

                bool compressionRequired;
                DbManager.SaveProductDescription(productDOObj, out compressionRequired);
            }
        }

        /// <summary>
        /// Builds one report item per transaction in the date range, with optional consignor
        /// filters. Rows that make the per-row builder throw are left out without any message. The
        /// connection and transaction are passed through, so all reads share the caller's database
        /// context.
        /// </summary>
        internal static List<DataObject.SaleReportItemDO> GetSalesReport(DateTime? saleStartDate, DateTime? saleEndDate,
            bool includeOnlyConsignorSales, DataRowView selectedConsignor, bool? consignorPaidStatus,
            System.Data.Common.DbConnection dbConnection, System.Data.Common.DbTransaction dbTransaction)
        {
            List<DataObject.SaleReportItemDO> salesReport = new List<DataObject.SaleReportItemDO>();

            // One day is added to the end date so that sales on the end day itself are included.
            // For example, an end date D is queried up to D plus one day. A null end date is
            // passed on unchanged.
            DataTable dtTransactions = DbManager.GetAllTransactionsBetweenDates(saleStartDate, saleEndDate.HasValue ? saleEndDate.Value.AddDays(1) : saleEndDate, dbConnection, dbTransaction);

            // 0 means no consignor was chosen, so no filter by consignor is applied.
            long consignorID = 0;
            if (selectedConsignor != null)
            {
                consignorID = Convert.ToInt64(selectedConsignor["ConsignorID"]);
            }

            foreach (DataRow dr in dtTransactions.Rows)
            {
                // When this is false, every transaction is kept and the consignor and paid-status
                // filters are ignored. When it is true, transactions without a consignor are
                // dropped first.
                if (includeOnlyConsignorSales)
                {
                    //If needed, only include transactions involving consignor items
                    if (dr["ConsignorID"] == DBNull.Value)
                    {
                        continue;
                    }

                    //Filter by consignorID and payment status
                    if (consignorID > 0)
                    {
                        if (Convert.ToInt64(dr["ConsignorID"]) != consignorID)
                        {
                            continue;
                        }
                    }

                    // A true filter keeps only rows marked paid. A false filter keeps rows that
                    // are unpaid or have no paid flag, so DBNull counts as unpaid. A null filter
                    // keeps both.
                    if (consignorPaidStatus.HasValue)
                    {
                        if (consignorPaidStatus.Value)
                        {
                            if (dr["IsConsignorPaid"] == DBNull.Value)
                            {
                                continue;
                            }
                            else
                            {
                                if (!Convert.ToBoolean(dr["IsConsignorPaid"]))
                                {
                                    continue;
                                }
                            }
                        }
                        else
                        {
                            if (dr["IsConsignorPaid"] != DBNull.Value)
                            {
                                if (Convert.ToBoolean(dr["IsConsignorPaid"]))
                                {
                                    continue;
                                }
                            }
                        }
                    }
                }

                try
                {
                    // Any exception from building this row drops only this transaction; the loop
                    // continues with the next one.
                    salesReport.Add(DbManager.GetSalesReport(dr, dbConnection, dbTransaction));
                }
                catch (Exception)
                {
                    //Ignore this transaction and proceed to the next
                }
            }

            return salesReport;
        }

        /// <summary>
        /// Appends a totals item to the list passed in (the list is modified) and also returns it.
        /// An empty list yields an all-zero totals row. The row is marked with ListingSiteID =
        /// TOTALS and SaleDate set to now. Calling it again on the same list would count the
        /// earlier totals row in the new sums.
        /// </summary>
        internal static DataObject.SaleReportItemDO AddTotalsRow(List<DataObject.SaleReportItemDO> salesReport)
        {
            DataObject.SaleReportItemDO lastObj = new DataObject.SaleReportItemDO();
            foreach (DataObject.SaleReportItemDO saleReportItemDO in salesReport)
            {
                lastObj.Quantity += saleReportItemDO.Quantity;
                lastObj.CMP_ShippingServiceCost += saleReportItemDO.CMP_ShippingServiceCost;
                lastObj.CMP_AdjustmentAmount += saleReportItemDO.CMP_AdjustmentAmount;
                lastObj.OrderSubTotal += saleReportItemDO.OrderSubTotal;
                lastObj.CMP_FinalValueFee += saleReportItemDO.CMP_FinalValueFee;
                lastObj.CMP_PayPalFees += saleReportItemDO.CMP_PayPalFees;
                lastObj.CMP_HandlingCostToSeller += saleReportItemDO.CMP_HandlingCostToSeller;
                lastObj.CMP_ShippingCostToSeller += saleReportItemDO.CMP_ShippingCostToSeller;
                lastObj.CMP_SalesTaxAmount += saleReportItemDO.CMP_SalesTaxAmount;
                lastObj.CMP_TotaleBayFees += saleReportItemDO.CMP_TotaleBayFees;
                lastObj.SaleAmountUsedForCalculatingCommission += saleReportItemDO.SaleAmountUsedForCalculatingCommission;
                lastObj.ConsignorCommission += saleReportItemDO.ConsignorCommission;
                lastObj.AmountPayableToConsignor += saleReportItemDO.AmountPayableToConsignor;
                lastObj.ItemCost += saleReportItemDO.ItemCost;
            }

            lastObj.SaleDate = DateTime.UtcNow;
            lastObj.ListingSiteID = TOTALS;
            salesReport.Add(lastObj);

            return lastObj;
        }

        /// <summary>
        /// Creates one storage location for each unique Country, PostalCode and Location
        /// combination found in the listings, then points matching listings at it. For example,
        /// Country "US", no postal code and Location "Shelf A" gives the name "Country:US,
        /// PostalCode: , Location: Shelf A".
        /// </summary>
        internal static void CreateStorageLocationsFromExistingListings()
        {
            DataTable dt = DbManager.GetAllUniqueStorageLocations();
            foreach (DataRow dr in dt.Rows)
            {
                DataObject.StorageLocationDO storageLocationDOObj = new DataObject.StorageLocationDO();
                storageLocationDOObj.Country = dr["Country"] as string;
                storageLocationDOObj.PostalCode = dr["PostalCode"] as string;
                storageLocationDOObj.Location = dr["Location"] as string;
                storageLocationDOObj.LocationName = "Country:" + storageLocationDOObj.Country + ", PostalCode: " + (storageLocationDOObj.PostalCode ?? "") + ", Location: " + (storageLocationDOObj.Location ?? string.Empty);
                DbManager.SaveStorageLocation(storageLocationDOObj);

                // A positive LocationID shows that the save assigned an ID. Otherwise the listings
                // are left untouched for this combination.
                if (storageLocationDOObj.LocationID > 0)
                {
                    DbManager.UpdateListingsLocationID(storageLocationDOObj);
                }
            }
        }

        /// <summary>
        /// Looks up the order row and passes it to the DataRow overload. An unknown ID returns an
        /// error without calling eBay.
        /// </summary>
        internal static UseCaseResponseType RefreshOrder(string orderID)
        {
            UseCaseResponseType result = new UseCaseResponseType();
            DataTable dtOrder = DbManager.GetOrderByID(orderID);
            if (dtOrder == null || dtOrder.Rows.Count == 0)
            {
                result.AddErrorMessage("No such order: " + orderID);
                return result;
            }

            return RefreshOrder(dtOrder.Rows[0]);
        }

        /// <summary>
        /// Fetches one order from eBay using the stored token of the seller who owns it, then saves
        /// the returned orders with the response timestamp. API and database failures are merged
        /// into the response instead of being thrown.
        /// </summary>
        internal static UseCaseResponseType RefreshOrder(DataRow drOrder)
        {
            UseCaseResponseType result = new UseCaseResponseType();
            // SiteID must hold the exact name of a SiteCodeType member. Enum.Parse throws on null
            // or on any unknown name.
            SiteCodeType siteCode = (SiteCodeType)Enum.Parse(typeof(SiteCodeType), drOrder["SiteID"] as string);
            string sellerUserID = drOrder["SellerUserID"] as string;
            DataTable dt = DbManager.GetAllSellerAccounts();
            // The seller account is looked up in the full list of accounts. A seller missing from
            // the database ends the call before any API request is made.
            DataRow dr = DbManager.GetSellerAccountDataRow(dt, sellerUserID);
            if (dr == null)
            {
                result.AddErrorMessage("Seller UserID: " + sellerUserID + " is not in database.");
                return result;
            }

            eBayAPIManagerType myApiManager = ApiManager.CreateInstanceWithAuthToken(dr["eBayAuthToken"] as string, sellerUserID);

            string[] orderIDArr = { drOrder["OrderID"] as string };
            // The request asks only for this order's ID.
            MyApiResponseType myApiResponseObj = myApiManager.GetOrders(siteCode, orderIDArr, null, null, true, false, detailLevel: DetailLevelCodeType.ReturnAllButIncompleteItems);
            if (!myApiResponseObj.IsSuccessful())
            {
                result.MergeResponse(myApiResponseObj);
            }
            else
            {
                DatabaseManager.MySqlResponseType mySqlResponseObj;
                // On success the API response is cast to GetOrdersResponseType, and its orders are
                // saved for this site and seller.
                DbManager.SaveOrders(out mySqlResponseObj, ((GetOrdersResponseType)myApiResponseObj.ApiResponse).OrderArray, myApiResponseObj.ApiResponse.Timestamp, siteCode, sellerUserID);
                if (!mySqlResponseObj.IsSuccessful())
                {
                    result.MergeResponse(mySqlResponseObj);
                }
            }

            return result;
        }
    }
}
