/*
 * Downloads eBay's reference details, such as countries, currencies, shipping options and time
 * zones, for a set of eBay sites and stores them per site. The public RefresheBayDetails resolves
 * the site list, using every configured site when none is given, stores the call's state in
 * fields, and hands off to the private overload, which loops over the sites. For each site it
 * makes one eBay API call and flattens each section of the reply into eBayDetailsDOType rows, one
 * Process method per section, then saves all the rows with one DbManager call. Return policies and
 * shipping services are the exception: their own DbManager calls save them. Every API and database
 * response is merged into one use-case response, and the run's performance data is saved at the
 * end whether the loop finishes, stops on a failed API call or throws.
 */
using eBayAPIManager;
using eBayAPIManager.ebaySvc;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Main.UseCaseHandlers
{
    /// <summary>
    /// The public entry point resets all of this state on each call before the private worker runs,
    /// so one instance can serve successive refreshes. The fields are how the two
    /// RefresheBayDetails overloads and the Process methods share the current call's data.
    /// </summary>
    public class RefresheBayDetailsUseCaseHandler : BaseUseCaseHandler
    {
        /// <summary>
        /// Sites to process, resolved by the public entry point. After it runs this list is never
        /// null, and it is empty only when no site is configured in the database.
        /// </summary>
        private List<SiteCodeType> _sitesSelected;
        /// <summary>
        /// Only written to the performance record as an input. The loop below fetches and saves the
        /// same way whatever its value.
        /// </summary>
        private bool _forceRefresh;
        /// <summary>
        /// Optional sink for progress text. Null means no messages are shown, and every use below
        /// checks for null first.
        /// </summary>
        private Common.IProgressMessageHandler _progressMessageHandler;
        /// <summary>
        /// Collects merged API and database responses plus the performance record. The Process
        /// methods that save directly also merge into it. It is created fresh on each public call
        /// and is what that call returns.
        /// </summary>
        private Common.UseCaseResponseType _useCaseResponse;

        /// <summary>
        /// Stores the arguments, resolves the site list, runs the refresh and returns the collected
        /// response. A null or empty list means every configured site. forceRefresh defaults to
        /// true and the progress handler to none.
        /// </summary>
        public Common.UseCaseResponseType RefresheBayDetails(List<SiteCodeType> sitesSelected, 
            bool forceRefresh = true, 
            Common.IProgressMessageHandler progressMessageHandler = null)
        {
            // A new response per call keeps messages and performance inputs from an earlier call
            // on this instance out of this result.
            _useCaseResponse = new Common.UseCaseResponseType();
            // The caller's list object is kept itself, so an empty list passed in is filled in
            // place with the configured sites, and the caller sees those sites in it afterwards.
            _sitesSelected = sitesSelected;
            _forceRefresh = forceRefresh;
            _progressMessageHandler = progressMessageHandler;
            // Null is turned into an empty list so the count check below and the worker's loop
            // never see null.
            if (sitesSelected == null)
            {
                _sitesSelected = new List<SiteCodeType>();
            }


            // Empty means all configured sites. Example: configured names "US" and "Germany"
            // become SiteCodeType.US and SiteCodeType.Germany, in the order the database returns
            // them. If nothing is configured the list stays empty, and the worker only records
            // performance data.
            if (_sitesSelected.Count == 0)
            {
                // Each configured name must match a SiteCodeType member exactly, because this
                // Enum.Parse overload is case-sensitive. Otherwise Enum.Parse throws here, outside
                // the worker's try block, so no performance data is saved for that call.
                string[] sites = DbManager.GetSitesConfigured();
                foreach (string siteAsString in sites)
                {
                    // if the _sitesSelected is empty, set it to all sites that are configured
                    _sitesSelected.Add((SiteCodeType)Enum.Parse(typeof(SiteCodeType), siteAsString));
                }
            }

            // The worker reads everything from the fields set above, so those assignments must
            // come first.
            RefresheBayDetails();
            // Reached only when the worker does not throw. A failed API call ends the loop early
            // but still returns normally here, with its error messages merged into the response.
            return _useCaseResponse;
        }

        /// <summary>
        /// Fetches, converts and saves details site by site in list order, and merges every API and
        /// database response into _useCaseResponse.
        /// </summary>
        private void RefresheBayDetails()
        {
            // The performance record is filled before the try block, so the finally clause can
            // save it with its entity name and inputs even if the first API call throws.
            _useCaseResponse.PerformanceDataObject.EntityName = Common.DataObject.EntityNameEnum.GetEBayDetails;
            // The sites input is the resolved list. A call that asked for no sites is therefore
            // logged with every configured site, not with an empty value.
            _useCaseResponse.PerformanceDataObject.AddInput(Main.DatabaseManager.PerformanceHeader.Sites.ToString(), eBayAPIManagerType.GetSitesSelectedAsCSV(_sitesSelected));
            // Logged as the text form of the bool, "True" or "False".
            _useCaseResponse.PerformanceDataObject.AddInput(Main.DatabaseManager.PerformanceHeader.ForceRefresh.ToString(), _forceRefresh.ToString());
            try
            {
                // Sites are handled one at a time, and a site's details are saved before the next
                // site is fetched. An early stop therefore keeps the data already saved for
                // earlier sites.
                foreach (SiteCodeType siteCode in _sitesSelected)
                {
                    if (null != _progressMessageHandler) { _progressMessageHandler.ShowProgressMessage(new Common.InfoMessageType("Reading eBay details from eBay for site: " + siteCode.ToString())); }
                    // One API call per site returns every detail section for that site.
                    var apiResponse = ApiManager.GeteBayDetails(siteCode);
                    // Merged before the success check so the failing call's messages also reach
                    // the caller.
                    _useCaseResponse.MergeResponse(apiResponse);
                    // A failed API call stops the whole run, not just this site. With sites A, B
                    // and C and a failure on B, A stays saved, B and C get nothing, and control
                    // passes to the finally clause without an exception.
                    if (!apiResponse.IsSuccessful()) { break; }

                    // Every Process method below reads its section from this typed response.
                    GeteBayDetailsResponseType eBayDetailResponse = apiResponse.ApiResponse as GeteBayDetailsResponseType;

                    if (null != _progressMessageHandler) { _progressMessageHandler.ShowProgressMessage(new Common.InfoMessageType("Processing eBay details received from eBay for site: " + siteCode.ToString())); }
                    // Rows from all sections are gathered into one list so the site can be saved
                    // with a single SaveeBayDetails call. The order of the AddRange calls sets the
                    // order of rows in that list. A section that is absent adds an empty list,
                    // which AddRange accepts.
                    List<Main.DataObject.eBayDetailsDOType> detailsAsDOs = new List<Main.DataObject.eBayDetailsDOType>();
                    detailsAsDOs.AddRange(ProcessCountryDetails(siteCode, eBayDetailResponse));
                    detailsAsDOs.AddRange(ProcessCurrencyDetails(siteCode, eBayDetailResponse));
                    detailsAsDOs.AddRange(ProcessDispatchTimeMaxDetails(siteCode, eBayDetailResponse));
                    detailsAsDOs.AddRange(ProcessExcludeShippingLocationDetails(siteCode, eBayDetailResponse));
                    detailsAsDOs.AddRange(ProcessItemSpecificDetails(siteCode, eBayDetailResponse));
                    detailsAsDOs.AddRange(ProcessListingFeatureDetails(siteCode, eBayDetailResponse));
                    detailsAsDOs.AddRange(ProcessListingStartPriceDetails(siteCode, eBayDetailResponse));
                    detailsAsDOs.AddRange(ProcessPaymentOptionDetails(siteCode, eBayDetailResponse));
                    detailsAsDOs.AddRange(ProcessRecoupmentPolicyDetails(siteCode, eBayDetailResponse));
                    detailsAsDOs.AddRange(ProcessRegionDetails(siteCode, eBayDetailResponse));
                    detailsAsDOs.AddRange(ProcessRegionOfOriginDetails(siteCode, eBayDetailResponse));
                    // This call and ProcessShippingServiceDetails save their sections through
                    // their own DbManager calls, before the SaveeBayDetails call below, and add no
                    // rows to this list.
                    detailsAsDOs.AddRange(ProcessReturnPolicyDetails(siteCode, eBayDetailResponse));
                    detailsAsDOs.AddRange(ProcessShippingCategoryDetails(siteCode, eBayDetailResponse));
                    detailsAsDOs.AddRange(ProcessShippingLocationDetails(siteCode, eBayDetailResponse));
                    detailsAsDOs.AddRange(ProcessShippingPackageDetails(siteCode, eBayDetailResponse));
                    detailsAsDOs.AddRange(ProcessShippingServiceDetails(siteCode, eBayDetailResponse));
                    detailsAsDOs.AddRange(ProcessSiteDetails(siteCode, eBayDetailResponse));
                    detailsAsDOs.AddRange(ProcessTaxJurisdiction(siteCode, eBayDetailResponse));
                    detailsAsDOs.AddRange(ProcessTimeZoneDetails(siteCode, eBayDetailResponse));
                    detailsAsDOs.AddRange(ProcessUnitOfMeasurementDetails(siteCode, eBayDetailResponse));
                    detailsAsDOs.AddRange(ProcessURLDetails(siteCode, eBayDetailResponse));
                    detailsAsDOs.AddRange(ProcessVariationDetails(siteCode, eBayDetailResponse));

                    if (null != _progressMessageHandler) { _progressMessageHandler.ShowProgressMessage(new Common.InfoMessageType("Saving eBay details received from eBay for site: " + siteCode.ToString())); }
                    // One save per site with all of its rows. Its response is merged like the API
                    // response, but a failed save does not stop the loop, so later sites are still
                    // fetched.
                    var dbResponse = DbManager.SaveeBayDetails(siteCode, detailsAsDOs);
                    _useCaseResponse.MergeResponse(dbResponse);
                }
            }
            catch (Exception abc)
            {
                // The exception is first recorded in the response, then rethrown wrapped with the
                // same message, with the original as InnerException. The caller then gets the
                // exception rather than the response object, and the finally clause runs before
                // the exception leaves this method.
                _useCaseResponse.AddExceptionMessage(abc);
                throw new Exception(abc.Message, abc);
            }
            finally
            {
                // Runs on every exit from the try block: normal completion, a break after a failed
                // API call, or an exception.
                DbManager.SavePerformanceData(_useCaseResponse.PerformanceDataObject);
            }
        }

        #region Process Details from various sites

        /// <summary>
        /// Turns each CountryDetails entry into one row holding the description, the country code
        /// as ExtraInfo, and the entry's own version and update time. DetailID is the entry's
        /// 1-based position, so three countries become rows "1", "2" and "3" for this site. A
        /// missing section gives an empty list, never null.
        /// </summary>
        private List<Main.DataObject.eBayDetailsDOType> ProcessCountryDetails(SiteCodeType eBaySiteId, GeteBayDetailsResponseType apiResponse)
        {
            List<Main.DataObject.eBayDetailsDOType> detailsADOs = new List<Main.DataObject.eBayDetailsDOType>();
            if (null != apiResponse.CountryDetails)
            {
                // The counter starts at zero in every Process method, so DetailID values repeat
                // across detail types. SiteID, DetailType and DetailID together are what tell rows
                // apart.
                int count = 0;
                foreach (CountryDetailsType dataFromeBay in apiResponse.CountryDetails)
                {
                    count++;
                    Main.DataObject.eBayDetailsDOType eBayDetailDO = new Main.DataObject.eBayDetailsDOType();
                    eBayDetailDO.SiteID = eBaySiteId.ToString();
                    eBayDetailDO.DetailType = Main.DatabaseManager.eBayDetailsDetailTypeEnum.CountryDetails.ToString();
                    eBayDetailDO.DetailID = count.ToString();
                    eBayDetailDO.Description = dataFromeBay.Description;
                    // ExtraInfo holds the country code's enum name.
                    eBayDetailDO.ExtraInfo = dataFromeBay.Country.ToString();
                    eBayDetailDO.Version = dataFromeBay.DetailVersion;
                    eBayDetailDO.UpdateTime = dataFromeBay.UpdateTime;
                    detailsADOs.Add(eBayDetailDO);
                }
            }
            return detailsADOs;
        }

        /// <summary>
        /// Same shape as the country rows, with the currency code's enum name as ExtraInfo.
        /// </summary>
        private List<Main.DataObject.eBayDetailsDOType> ProcessCurrencyDetails(SiteCodeType eBaySiteId, GeteBayDetailsResponseType apiResponse)
        {
            List<Main.DataObject.eBayDetailsDOType> detailsAsDOs = new List<Main.DataObject.eBayDetailsDOType>();
            if (null != apiResponse.CurrencyDetails)
            {
                int count = 0;
                foreach (CurrencyDetailsType dataFromeBay in apiResponse.CurrencyDetails)
                {
                    count++;
                    Main.DataObject.eBayDetailsDOType eBayDetailDO = new Main.DataObject.eBayDetailsDOType();
                    eBayDetailDO.SiteID = eBaySiteId.ToString();
                    eBayDetailDO.DetailType = Main.DatabaseManager.eBayDetailsDetailTypeEnum.CurrencyDetails.ToString();
                    eBayDetailDO.DetailID = count.ToString();
                    eBayDetailDO.Description = dataFromeBay.Description;
                    eBayDetailDO.ExtraInfo = dataFromeBay.Currency.ToString();
                    eBayDetailDO.Version = dataFromeBay.DetailVersion;
                    eBayDetailDO.UpdateTime = dataFromeBay.UpdateTime;
                    detailsAsDOs.Add(eBayDetailDO);
                }
            }
            return detailsAsDOs;
        }

        /// <summary>
        /// Each dispatch-time entry becomes a row whose ExtraInfo is the DispatchTimeMax value as
        /// text, for example "3".
        /// </summary>
        private List<Main.DataObject.eBayDetailsDOType> ProcessDispatchTimeMaxDetails(SiteCodeType eBaySiteId, GeteBayDetailsResponseType apiResponse)
        {
            List<Main.DataObject.eBayDetailsDOType> detailsAsDOs = new List<Main.DataObject.eBayDetailsDOType>();
            if (null != apiResponse.DispatchTimeMaxDetails)
            {
                int count = 0;
                foreach (DispatchTimeMaxDetailsType dataFromeBay in apiResponse.DispatchTimeMaxDetails)
                {
                    count++;
                    Main.DataObject.eBayDetailsDOType eBayDetailDO = new Main.DataObject.eBayDetailsDOType();
                    eBayDetailDO.SiteID = eBaySiteId.ToString();
                    eBayDetailDO.DetailType = Main.DatabaseManager.eBayDetailsDetailTypeEnum.DispatchTimeMaxDetails.ToString();
                    eBayDetailDO.DetailID = count.ToString();
                    eBayDetailDO.Description = dataFromeBay.Description;
                    eBayDetailDO.ExtraInfo = dataFromeBay.DispatchTimeMax.ToString();
                    eBayDetailDO.Version = dataFromeBay.DetailVersion;
                    eBayDetailDO.UpdateTime = dataFromeBay.UpdateTime;
                    detailsAsDOs.Add(eBayDetailDO);
                }
            }
            return detailsAsDOs;
        }

        /// <summary>
        /// Each excluded shipping location becomes a row with its description, plus its location
        /// and region together in ExtraInfo.
        /// </summary>
        private List<Main.DataObject.eBayDetailsDOType> ProcessExcludeShippingLocationDetails(SiteCodeType eBaySiteId, GeteBayDetailsResponseType apiResponse)
        {
            List<Main.DataObject.eBayDetailsDOType> detailsAsDOs = new List<Main.DataObject.eBayDetailsDOType>();
            if (null != apiResponse.ExcludeShippingLocationDetails)
            {
                int count = 0;
                foreach (ExcludeShippingLocationDetailsType dataFromeBay in apiResponse.ExcludeShippingLocationDetails)
                {
                    count++;
                    Main.DataObject.eBayDetailsDOType eBayDetailDO = new Main.DataObject.eBayDetailsDOType();
                    eBayDetailDO.SiteID = eBaySiteId.ToString();
                    eBayDetailDO.DetailType = Main.DatabaseManager.eBayDetailsDetailTypeEnum.ExcludeShippingLocationDetails.ToString();
                    eBayDetailDO.DetailID = count.ToString();
                    eBayDetailDO.Description = dataFromeBay.Description;
                    // The two values are stored in ExtraInfo as name=value pairs joined by ";|;",
                    // the separator used throughout this class. For location X and region Y the
                    // text is "Location=X;|;Region=Y".
                    eBayDetailDO.ExtraInfo = "Location=" + dataFromeBay.Location.ToString() + ";|;Region=" + dataFromeBay.Region.ToString();
                    eBayDetailDO.Version = dataFromeBay.DetailVersion;
                    eBayDetailDO.UpdateTime = dataFromeBay.UpdateTime;
                    detailsAsDOs.Add(eBayDetailDO);
                }
            }
            return detailsAsDOs;
        }

        /// <summary>
        /// Item-specific limits have no description of their own, so the four limits go into
        /// Description instead and ExtraInfo is left null.
        /// </summary>
        private List<Main.DataObject.eBayDetailsDOType> ProcessItemSpecificDetails(SiteCodeType eBaySiteId, GeteBayDetailsResponseType apiResponse)
        {
            List<Main.DataObject.eBayDetailsDOType> detailsAsDOs = new List<Main.DataObject.eBayDetailsDOType>();
            if (null != apiResponse.ItemSpecificDetails)
            {
                int count = 0;
                foreach (ItemSpecificDetailsType dataFromeBay in apiResponse.ItemSpecificDetails)
                {
                    count++;
                    Main.DataObject.eBayDetailsDOType eBayDetailDO = new Main.DataObject.eBayDetailsDOType();
                    eBayDetailDO.SiteID = eBaySiteId.ToString();
                    eBayDetailDO.DetailType = Main.DatabaseManager.eBayDetailsDetailTypeEnum.ItemSpecificDetails.ToString();
                    eBayDetailDO.DetailID = count.ToString();
                    // With limits 10, 20, 30 and 40 in this order, Description reads
                    // "MaxCharactersPerName=10;|;MaxCharactersPerValue=20;|;MaxItemSpecificsPerItem=30;|;MaxValuesPerName=40".
                    eBayDetailDO.Description = "MaxCharactersPerName=" + dataFromeBay.MaxCharactersPerName.ToString() + ";|;MaxCharactersPerValue=" + dataFromeBay.MaxCharactersPerValue.ToString() + ";|;MaxItemSpecificsPerItem=" + dataFromeBay.MaxItemSpecificsPerItem.ToString() + ";|;MaxValuesPerName=" + dataFromeBay.MaxValuesPerName.ToString();
                    eBayDetailDO.ExtraInfo = null;
                    eBayDetailDO.Version = dataFromeBay.DetailVersion;
                    eBayDetailDO.UpdateTime = dataFromeBay.UpdateTime;
                    detailsAsDOs.Add(eBayDetailDO);
                }
            }
            return detailsAsDOs;
        }

        /// <summary>
        /// As with the item-specific rows, the listing-feature values go into Description rather
        /// than ExtraInfo.
        /// </summary>
        private List<Main.DataObject.eBayDetailsDOType> ProcessListingFeatureDetails(SiteCodeType eBaySiteId, GeteBayDetailsResponseType apiResponse)
        {
            List<Main.DataObject.eBayDetailsDOType> detailsAsDOs = new List<Main.DataObject.eBayDetailsDOType>();
            if (null != apiResponse.ListingFeatureDetails)
            {
                int count = 0;
                foreach (ListingFeatureDetailsType dataFromeBay in apiResponse.ListingFeatureDetails)
                {
                    count++;
                    Main.DataObject.eBayDetailsDOType eBayDetailDO = new Main.DataObject.eBayDetailsDOType();
                    eBayDetailDO.SiteID = eBaySiteId.ToString();
                    eBayDetailDO.DetailType = Main.DatabaseManager.eBayDetailsDetailTypeEnum.ListingFeatureDetails.ToString();
                    eBayDetailDO.DetailID = count.ToString();
                    // Eight name=value pairs in a fixed order, joined by ";|;". Readers that split
                    // this text depend on the names, not on the position of each pair.
                    eBayDetailDO.Description = "BoldTitle=" + dataFromeBay.BoldTitle.ToString() + ";|;Border=" + dataFromeBay.Border.ToString() + ";|;FeaturedFirst=" + dataFromeBay.FeaturedFirst.ToString() + ";|;FeaturedPlus=" + dataFromeBay.FeaturedPlus.ToString() + ";|;GiftIcon=" + dataFromeBay.GiftIcon.ToString() + ";|;Highlight=" + dataFromeBay.Highlight.ToString() + ";|;HomePageFeatured=" + dataFromeBay.HomePageFeatured.ToString() + ";|;ProPack=" + dataFromeBay.ProPack.ToString();
                    eBayDetailDO.ExtraInfo = null;
                    eBayDetailDO.Version = dataFromeBay.DetailVersion;
                    eBayDetailDO.UpdateTime = dataFromeBay.UpdateTime;
                    detailsAsDOs.Add(eBayDetailDO);
                }
            }
            return detailsAsDOs;
        }

        /// <summary>
        /// Each start-price entry becomes a row whose ExtraInfo combines listing type, minimum Buy
        /// It Now percent and the start price, split into amount and currency.
        /// </summary>
        private List<Main.DataObject.eBayDetailsDOType> ProcessListingStartPriceDetails(SiteCodeType eBaySiteId, GeteBayDetailsResponseType apiResponse)
        {
            List<Main.DataObject.eBayDetailsDOType> detailsAsDOs = new List<Main.DataObject.eBayDetailsDOType>();
            if (null != apiResponse.ListingStartPriceDetails)
            {
                int count = 0;
                foreach (ListingStartPriceDetailsType dataFromeBay in apiResponse.ListingStartPriceDetails)
                {
                    count++;
                    Main.DataObject.eBayDetailsDOType eBayDetailDO = new Main.DataObject.eBayDetailsDOType();
                    eBayDetailDO.SiteID = eBaySiteId.ToString();
                    eBayDetailDO.DetailType = Main.DatabaseManager.eBayDetailsDetailTypeEnum.ListingStartPriceDetails.ToString();
                    eBayDetailDO.DetailID = count.ToString();
                    eBayDetailDO.Description = dataFromeBay.Description;
                    // A start price of 0.99 in USD ends the text with
                    // "StartPrice=0.99;|;StartPriceCurrency=USD". The amount and percent are
                    // joined without an explicit format, so their text follows the current
                    // culture's number formatting.
                    eBayDetailDO.ExtraInfo = "ListingType=" + dataFromeBay.ListingType.ToString() + ";|;MinBuyItNowPricePercent=" + dataFromeBay.MinBuyItNowPricePercent + ";|;StartPrice=" + dataFromeBay.StartPrice.Value + ";|;StartPriceCurrency=" + dataFromeBay.StartPrice.currencyID.ToString();
                    eBayDetailDO.Version = dataFromeBay.DetailVersion;
                    eBayDetailDO.UpdateTime = dataFromeBay.UpdateTime;
                    detailsAsDOs.Add(eBayDetailDO);
                }
            }
            return detailsAsDOs;
        }

        /// <summary>
        /// Each payment option becomes a row with the option code's enum name as ExtraInfo.
        /// </summary>
        private List<Main.DataObject.eBayDetailsDOType> ProcessPaymentOptionDetails(SiteCodeType eBaySiteId, GeteBayDetailsResponseType apiResponse)
        {
            List<Main.DataObject.eBayDetailsDOType> detailsAsDOs = new List<Main.DataObject.eBayDetailsDOType>();
            if (null != apiResponse.PaymentOptionDetails)
            {
                int count = 0;
                foreach (PaymentOptionDetailsType dataFromeBay in apiResponse.PaymentOptionDetails)
                {
                    count++;
                    Main.DataObject.eBayDetailsDOType eBayDetailDO = new Main.DataObject.eBayDetailsDOType();
                    eBayDetailDO.SiteID = eBaySiteId.ToString();
                    eBayDetailDO.DetailType = Main.DatabaseManager.eBayDetailsDetailTypeEnum.PaymentOptionDetails.ToString();
                    eBayDetailDO.DetailID = count.ToString();
                    eBayDetailDO.Description = dataFromeBay.Description;
                    eBayDetailDO.ExtraInfo = dataFromeBay.PaymentOption.ToString();
                    eBayDetailDO.Version = dataFromeBay.DetailVersion;
                    eBayDetailDO.UpdateTime = dataFromeBay.UpdateTime;
                    detailsAsDOs.Add(eBayDetailDO);
                }
            }
            return detailsAsDOs;
        }

        /// <summary>
        /// Recoupment entries carry only two enforcement flags. Description is null, and both flags
        /// go into ExtraInfo as name=value pairs.
        /// </summary>
        private List<Main.DataObject.eBayDetailsDOType> ProcessRecoupmentPolicyDetails(SiteCodeType eBaySiteId, GeteBayDetailsResponseType apiResponse)
        {
            List<Main.DataObject.eBayDetailsDOType> detailsAsDOs = new List<Main.DataObject.eBayDetailsDOType>();
            if (null != apiResponse.RecoupmentPolicyDetails)
            {
                int count = 0;
                foreach (RecoupmentPolicyDetailsType dataFromeBay in apiResponse.RecoupmentPolicyDetails)
                {
                    count++;
                    Main.DataObject.eBayDetailsDOType eBayDetailDO = new Main.DataObject.eBayDetailsDOType();
                    eBayDetailDO.SiteID = eBaySiteId.ToString();
                    eBayDetailDO.DetailType = Main.DatabaseManager.eBayDetailsDetailTypeEnum.RecoupmentPolicyDetails.ToString();
                    eBayDetailDO.DetailID = count.ToString();
                    eBayDetailDO.Description = null;
                    eBayDetailDO.ExtraInfo = "EnforcedOnListingSite=" + dataFromeBay.EnforcedOnListingSite.ToString() + ";|;EnforcedOnRegistrationSite=" + dataFromeBay.EnforcedOnRegistrationSite.ToString();
                    eBayDetailDO.Version = dataFromeBay.DetailVersion;
                    eBayDetailDO.UpdateTime = dataFromeBay.UpdateTime;
                    detailsAsDOs.Add(eBayDetailDO);
                }
            }
            return detailsAsDOs;
        }

        /// <summary>
        /// Region entries become rows with the region ID as ExtraInfo, numbered by position like
        /// the other sections.
        /// </summary>
        private List<Main.DataObject.eBayDetailsDOType> ProcessRegionDetails(SiteCodeType eBaySiteId, GeteBayDetailsResponseType apiResponse)
        {
            List<Main.DataObject.eBayDetailsDOType> detailsAsDOs = new List<Main.DataObject.eBayDetailsDOType>();
            if (null != apiResponse.RegionDetails)
            {
                int count = 0;

                if (null != apiResponse.RegionDetails)
                {
                    foreach (RegionDetailsType dataFromeBay in apiResponse.RegionDetails)
                    {
                        count++;
                        Main.DataObject.eBayDetailsDOType eBayDetailDO = new Main.DataObject.eBayDetailsDOType();
                        eBayDetailDO.SiteID = eBaySiteId.ToString();
                        eBayDetailDO.DetailType = Main.DatabaseManager.eBayDetailsDetailTypeEnum.RegionDetails.ToString();
                        eBayDetailDO.DetailID = count.ToString();
                        eBayDetailDO.Description = dataFromeBay.Description;
                        eBayDetailDO.ExtraInfo = dataFromeBay.RegionID.ToString();
                        eBayDetailDO.Version = dataFromeBay.DetailVersion;
                        eBayDetailDO.UpdateTime = dataFromeBay.UpdateTime;
                        detailsAsDOs.Add(eBayDetailDO);
                    }
                }
            }
            return detailsAsDOs;
        }

        /// <summary>
        /// Region-of-origin entries become rows with the region-of-origin value as ExtraInfo.
        /// </summary>
        private List<Main.DataObject.eBayDetailsDOType> ProcessRegionOfOriginDetails(SiteCodeType eBaySiteId, GeteBayDetailsResponseType apiResponse)
        {
            List<Main.DataObject.eBayDetailsDOType> detailsAsDOs = new List<Main.DataObject.eBayDetailsDOType>();
            if (null != apiResponse.RegionOfOriginDetails)
            {
                int count = 0;
                foreach (RegionOfOriginDetailsType dataFromeBay in apiResponse.RegionOfOriginDetails)
                {
                    count++;
                    Main.DataObject.eBayDetailsDOType eBayDetailDO = new Main.DataObject.eBayDetailsDOType();
                    eBayDetailDO.SiteID = eBaySiteId.ToString();
                    eBayDetailDO.DetailType = Main.DatabaseManager.eBayDetailsDetailTypeEnum.RegionOfOriginDetails.ToString();
                    eBayDetailDO.DetailID = count.ToString();
                    eBayDetailDO.Description = dataFromeBay.Description;
                    eBayDetailDO.ExtraInfo = dataFromeBay.RegionOfOrigin.ToString();
                    eBayDetailDO.Version = dataFromeBay.DetailVersion;
                    eBayDetailDO.UpdateTime = dataFromeBay.UpdateTime;
                    detailsAsDOs.Add(eBayDetailDO);
                }
            }
            return detailsAsDOs;
        }

        /// <summary>
        /// Return policies skip the generic row list. The raw ReturnPolicyDetails section goes
        /// straight to SaveeBayReturnPolicies, its database response is merged into the shared
        /// response, and an empty list is returned so the caller's AddRange adds nothing.
        /// </summary>
        private List<Main.DataObject.eBayDetailsDOType> ProcessReturnPolicyDetails(SiteCodeType siteCode, GeteBayDetailsResponseType apiResponse)
        {
            List<Main.DataObject.eBayDetailsDOType> detailsAsDOs = new List<Main.DataObject.eBayDetailsDOType>();
            Main.DatabaseManager.MySqlResponseType dbResponse;
            DbManager.SaveeBayReturnPolicies(out dbResponse, siteCode, apiResponse.ReturnPolicyDetails);
            // This merges into the same _useCaseResponse that the worker returns, so this save's
            // messages appear next to the API and SaveeBayDetails results. A failed save here does
            // not stop the site's other sections.
            _useCaseResponse.MergeResponse(dbResponse);
            return detailsAsDOs;
        }

        /// <summary>
        /// Shipping categories become rows with the category's text form as ExtraInfo.
        /// </summary>
        private List<Main.DataObject.eBayDetailsDOType> ProcessShippingCategoryDetails(SiteCodeType siteCode, GeteBayDetailsResponseType apiResponse)
        {
            List<Main.DataObject.eBayDetailsDOType> detailsAsDOs = new List<Main.DataObject.eBayDetailsDOType>();
            if (null != apiResponse.ShippingCategoryDetails)
            {
                int count = 0;
                foreach (ShippingCategoryDetailsType dataFromeBay in apiResponse.ShippingCategoryDetails)
                {
                    count++;
                    Main.DataObject.eBayDetailsDOType eBayDetailDO = new Main.DataObject.eBayDetailsDOType();
                    eBayDetailDO.SiteID = siteCode.ToString();
                    eBayDetailDO.DetailType = Main.DatabaseManager.eBayDetailsDetailTypeEnum.ShippingCategoryDetails.ToString();
                    eBayDetailDO.DetailID = count.ToString();
                    eBayDetailDO.Description = dataFromeBay.Description;
                    eBayDetailDO.ExtraInfo = dataFromeBay.ShippingCategory.ToString();
                    eBayDetailDO.Version = dataFromeBay.DetailVersion;
                    eBayDetailDO.UpdateTime = dataFromeBay.UpdateTime;
                    detailsAsDOs.Add(eBayDetailDO);
                }
            }
            return detailsAsDOs;
        }

        /// <summary>
        /// Shipping locations become rows with the location's text form as ExtraInfo.
        /// </summary>
        private List<Main.DataObject.eBayDetailsDOType> ProcessShippingLocationDetails(SiteCodeType eBaySiteId, GeteBayDetailsResponseType apiResponse)
        {
            List<Main.DataObject.eBayDetailsDOType> detailsAsDOs = new List<Main.DataObject.eBayDetailsDOType>();
            if (null != apiResponse.ShippingLocationDetails)
            {
                int count = 0;
                foreach (ShippingLocationDetailsType dataFromeBay in apiResponse.ShippingLocationDetails)
                {
                    count++;
                    Main.DataObject.eBayDetailsDOType eBayDetailDO = new Main.DataObject.eBayDetailsDOType();
                    eBayDetailDO.SiteID = eBaySiteId.ToString();
                    eBayDetailDO.DetailType = Main.DatabaseManager.eBayDetailsDetailTypeEnum.ShippingLocationDetails.ToString();
                    eBayDetailDO.DetailID = count.ToString();
                    eBayDetailDO.Description = dataFromeBay.Description;
                    eBayDetailDO.ExtraInfo = dataFromeBay.ShippingLocation.ToString();
                    eBayDetailDO.Version = dataFromeBay.DetailVersion;
                    eBayDetailDO.UpdateTime = dataFromeBay.UpdateTime;
                    detailsAsDOs.Add(eBayDetailDO);
                }
            }
            return detailsAsDOs;
        }

        /// <summary>
        /// Each shipping package becomes a row with its description and four package values in
        /// ExtraInfo.
        /// </summary>
        private List<Main.DataObject.eBayDetailsDOType> ProcessShippingPackageDetails(SiteCodeType eBaySiteId, GeteBayDetailsResponseType apiResponse)
        {
            List<Main.DataObject.eBayDetailsDOType> detailsAsDOs = new List<Main.DataObject.eBayDetailsDOType>();
            if (null != apiResponse.ShippingPackageDetails)
            {
                int count = 0;
                foreach (ShippingPackageDetailsType dataFromeBay in apiResponse.ShippingPackageDetails)
                {
                    count++;
                    Main.DataObject.eBayDetailsDOType eBayDetailDO = new Main.DataObject.eBayDetailsDOType();
                    eBayDetailDO.SiteID = eBaySiteId.ToString();
                    eBayDetailDO.DetailType = Main.DatabaseManager.eBayDetailsDetailTypeEnum.ShippingPackageDetails.ToString();
                    eBayDetailDO.DetailID = count.ToString();
                    eBayDetailDO.Description = dataFromeBay.Description;
                    // The default flag, the dimensions-supported flag, the package ID and the
                    // package name are stored as four name=value pairs joined by ";|;".
                    eBayDetailDO.ExtraInfo = "DefaultValue=" + dataFromeBay.DefaultValue.ToString() + ";|;DimensionsSupported=" + dataFromeBay.DimensionsSupported.ToString() + ";|;PackageID=" + dataFromeBay.PackageID.ToString() + ";|;ShippingPackage=" + dataFromeBay.ShippingPackage.ToString();
                    eBayDetailDO.Version = dataFromeBay.DetailVersion;
                    eBayDetailDO.UpdateTime = dataFromeBay.UpdateTime;
                    detailsAsDOs.Add(eBayDetailDO);
                }
            }
            return detailsAsDOs;
        }

        /// <summary>
        /// Shipping services, like return policies, are saved directly by SaveeBayShippingServices
        /// and add no rows. The save and its merge happen only when the section is present;
        /// otherwise nothing is written for shipping services on this site.
        /// </summary>
        private List<Main.DataObject.eBayDetailsDOType> ProcessShippingServiceDetails(SiteCodeType siteCode, GeteBayDetailsResponseType apiResponse)
        {
            List<Main.DataObject.eBayDetailsDOType> detailsAsDOs = new List<Main.DataObject.eBayDetailsDOType>();
            if (null != apiResponse.ShippingServiceDetails)
            {
                Main.DatabaseManager.MySqlResponseType dbResponse;
                DbManager.SaveeBayShippingServices(out dbResponse, siteCode, apiResponse.ShippingServiceDetails);
                _useCaseResponse.MergeResponse(dbResponse);
            }
            return detailsAsDOs;
        }

        /// <summary>
        /// Builds rows for one shipping service's deprecation announcements and ties each row to a
        /// parent row. DetailID puts the item's position before the parent's type and ID, so the
        /// second announcement under a parent of type ShippingServiceDetails with ID 5 gets
        /// "2-&gt;ShippingServiceDetails:5".
        /// </summary>
        private List<Main.DataObject.eBayDetailsDOType> ProcessShippingService_DeprecationDetails_Details(SiteCodeType eBaySiteId, ShippingServiceDetailsType shippingServiceDetails, Main.DataObject.eBayDetailsDOType parentDetails)
        {
            List<Main.DataObject.eBayDetailsDOType> detailsAsDOs = new List<Main.DataObject.eBayDetailsDOType>();
            if (null != shippingServiceDetails.DeprecationDetails)
            {
                int count = 0;
                foreach (AnnouncementMessageType dataFromeBay in shippingServiceDetails.DeprecationDetails)
                {
                    count++;
                    Main.DataObject.eBayDetailsDOType eBayDetailDO = new Main.DataObject.eBayDetailsDOType();
                    eBayDetailDO.SiteID = eBaySiteId.ToString();
                    eBayDetailDO.DetailType = Main.DatabaseManager.eBayDetailsDetailTypeEnum.ShippingServiceDetails_DeprecationDetails.ToString();
                    eBayDetailDO.DetailID = count.ToString() + "->" + parentDetails.DetailType + ":" + parentDetails.DetailID;
                    eBayDetailDO.Description = null;
                    // ExtraInfo starts null on a new row, and string concatenation treats null as
                    // empty. The text is therefore just the three pairs followed by a trailing
                    // ";|;".
                    eBayDetailDO.ExtraInfo = eBayDetailDO.ExtraInfo + "AnnouncementStartTime=" + dataFromeBay.AnnouncementStartTime.ToString() + ";|;EventTime=" + dataFromeBay.EventTime.ToString() + ";|;MessageType=" + dataFromeBay.MessageType.ToString() + ";|;";
                    // Version and update time come from the shipping service, not from the
                    // announcement, so every row under one service shares them.
                    eBayDetailDO.Version = shippingServiceDetails.DetailVersion;
                    eBayDetailDO.UpdateTime = shippingServiceDetails.UpdateTime;
                    detailsAsDOs.Add(eBayDetailDO);
                }
            }
            return detailsAsDOs;
        }

        /// <summary>
        /// Follows the deprecation rows' pattern for a shipping service's package entries. The ID
        /// is positional and linked to the parent row, Description is null, and version and update
        /// time are copied from the shipping service.
        /// </summary>
        private List<Main.DataObject.eBayDetailsDOType> ProcessShippingService_ShippingServicePackageDetails_Details(SiteCodeType eBaySiteId, ShippingServiceDetailsType shippingServiceDetails, Main.DataObject.eBayDetailsDOType parentDetails)
        {
            List<Main.DataObject.eBayDetailsDOType> detailsAsDOs = new List<Main.DataObject.eBayDetailsDOType>();
            if (null != shippingServiceDetails.ShippingServicePackageDetails)
            {
                int count = 0;
                foreach (ShippingServicePackageDetailsType dataFromeBay in shippingServiceDetails.ShippingServicePackageDetails)
                {
                    count++;
                    Main.DataObject.eBayDetailsDOType eBayDetailDO = new Main.DataObject.eBayDetailsDOType();
                    eBayDetailDO.SiteID = eBaySiteId.ToString();
                    eBayDetailDO.DetailType = Main.DatabaseManager.eBayDetailsDetailTypeEnum.ShippingServiceDetails_ShippingServicePackageDetails.ToString();
                    eBayDetailDO.DetailID = count.ToString() + "->" + parentDetails.DetailType + ":" + parentDetails.DetailID;
                    eBayDetailDO.Description = null;
                    // Produces "DimensionsRequired=...;|;Name=..." with no trailing separator,
                    // unlike the deprecation rows.
                    eBayDetailDO.ExtraInfo = eBayDetailDO.ExtraInfo + "DimensionsRequired=" + dataFromeBay.DimensionsRequired.ToString() + ";|;Name=" + dataFromeBay.Name.ToString();
                    eBayDetailDO.Version = shippingServiceDetails.DetailVersion;
                    eBayDetailDO.UpdateTime = shippingServiceDetails.UpdateTime;
                    detailsAsDOs.Add(eBayDetailDO);
                }
            }
            return detailsAsDOs;
        }

        /// <summary>
        /// Site entries become rows with the site's enum name and its SiteID value in ExtraInfo.
        /// The SiteID column of each row is the site that was queried, not the site the entry
        /// describes.
        /// </summary>
        private List<Main.DataObject.eBayDetailsDOType> ProcessSiteDetails(SiteCodeType eBaySiteId, GeteBayDetailsResponseType apiResponse)
        {
            List<Main.DataObject.eBayDetailsDOType> detailsAsDOs = new List<Main.DataObject.eBayDetailsDOType>();
            if (null != apiResponse.SiteDetails)
            {
                int count = 0;
                foreach (SiteDetailsType dataFromeBay in apiResponse.SiteDetails)
                {
                    count++;
                    Main.DataObject.eBayDetailsDOType eBayDetailDO = new Main.DataObject.eBayDetailsDOType();
                    eBayDetailDO.SiteID = eBaySiteId.ToString();
                    eBayDetailDO.DetailType = Main.DatabaseManager.eBayDetailsDetailTypeEnum.SiteDetails.ToString();
                    eBayDetailDO.DetailID = count.ToString();
                    eBayDetailDO.Description = null;
                    eBayDetailDO.ExtraInfo = "Site=" + dataFromeBay.Site.ToString() + ";|;SiteID=" + dataFromeBay.SiteID.ToString();
                    eBayDetailDO.Version = dataFromeBay.DetailVersion;
                    eBayDetailDO.UpdateTime = dataFromeBay.UpdateTime;
                    detailsAsDOs.Add(eBayDetailDO);
                }
            }
            return detailsAsDOs;
        }

        /// <summary>
        /// Tax jurisdictions become rows with the jurisdiction's ID and name as two pairs in
        /// ExtraInfo. Description is null.
        /// </summary>
        private List<Main.DataObject.eBayDetailsDOType> ProcessTaxJurisdiction(SiteCodeType eBaySiteId, GeteBayDetailsResponseType apiResponse)
        {
            List<Main.DataObject.eBayDetailsDOType> detailsAsDOs = new List<Main.DataObject.eBayDetailsDOType>();
            if (null != apiResponse.TaxJurisdiction)
            {
                int count = 0;
                foreach (TaxJurisdictionType dataFromeBay in apiResponse.TaxJurisdiction)
                {
                    count++;
                    Main.DataObject.eBayDetailsDOType eBayDetailDO = new Main.DataObject.eBayDetailsDOType();
                    eBayDetailDO.SiteID = eBaySiteId.ToString();
                    eBayDetailDO.DetailType = Main.DatabaseManager.eBayDetailsDetailTypeEnum.TaxJurisdiction.ToString();
                    eBayDetailDO.DetailID = count.ToString();
                    eBayDetailDO.Description = null;
                    eBayDetailDO.ExtraInfo = "JurisdictionID=" + dataFromeBay.JurisdictionID.ToString() + ";|;JurisdictionName=" + dataFromeBay.JurisdictionName.ToString();
                    eBayDetailDO.Version = dataFromeBay.DetailVersion;
                    eBayDetailDO.UpdateTime = dataFromeBay.UpdateTime;
                    detailsAsDOs.Add(eBayDetailDO);
                }
            }
            return detailsAsDOs;
        }

        /// <summary>
        /// Each time zone becomes a row holding six time-zone values in ExtraInfo. Description is
        /// null.
        /// </summary>
        private List<Main.DataObject.eBayDetailsDOType> ProcessTimeZoneDetails(SiteCodeType eBaySiteId, GeteBayDetailsResponseType apiResponse)
        {
            List<Main.DataObject.eBayDetailsDOType> detailsAsDOs = new List<Main.DataObject.eBayDetailsDOType>();
            if (null != apiResponse.TimeZoneDetails)
            {
                int count = 0;
                foreach (TimeZoneDetailsType dataFromeBay in apiResponse.TimeZoneDetails)
                {
                    count++;
                    Main.DataObject.eBayDetailsDOType eBayDetailDO = new Main.DataObject.eBayDetailsDOType();
                    eBayDetailDO.SiteID = eBaySiteId.ToString();
                    eBayDetailDO.DetailType = Main.DatabaseManager.eBayDetailsDetailTypeEnum.TimeZoneDetails.ToString();
                    eBayDetailDO.DetailID = count.ToString();
                    eBayDetailDO.Description = null;
                    // The daylight-saving label and offset are appended directly, so a null value
                    // there adds empty text after its name. The other four values go through
                    // ToString.
                    eBayDetailDO.ExtraInfo = "DaylightSavingsInEffect=" + dataFromeBay.DaylightSavingsInEffect.ToString() + ";|;" +
                        "DaylightSavingsLabel=" + dataFromeBay.DaylightSavingsLabel + ";|;" +
                        "DaylightSavingsOffset=" + dataFromeBay.DaylightSavingsOffset + ";|;" +
                        "StandardLabel=" + dataFromeBay.StandardLabel.ToString() + ";|;" +
                        "StandardOffset=" + dataFromeBay.StandardOffset.ToString() + ";|;" +
                        "TimeZoneID=" + dataFromeBay.TimeZoneID.ToString();
                    eBayDetailDO.Version = dataFromeBay.DetailVersion;
                    eBayDetailDO.UpdateTime = dataFromeBay.UpdateTime;
                    detailsAsDOs.Add(eBayDetailDO);
                }
            }
            return detailsAsDOs;
        }

        /// <summary>
        /// Each UnitOfMeasurementDetails entry becomes one row whose ExtraInfo lists all of its
        /// units in two parts, suggested texts and then alternate texts. When the entry's unit
        /// array is null or empty, ExtraInfo stays an empty string rather than null.
        /// </summary>
        private List<Main.DataObject.eBayDetailsDOType> ProcessUnitOfMeasurementDetails(SiteCodeType eBaySiteId, GeteBayDetailsResponseType apiResponse)
        {
            List<Main.DataObject.eBayDetailsDOType> detailsAsDOs = new List<Main.DataObject.eBayDetailsDOType>();
            if (null != apiResponse.UnitOfMeasurementDetails)
            {
                int count = 0;
                foreach (UnitOfMeasurementDetailsType dataFromeBay in apiResponse.UnitOfMeasurementDetails)
                {
                    count++;
                    Main.DataObject.eBayDetailsDOType eBayDetailDO = new Main.DataObject.eBayDetailsDOType();
                    eBayDetailDO.SiteID = eBaySiteId.ToString();
                    eBayDetailDO.DetailType = Main.DatabaseManager.eBayDetailsDetailTypeEnum.UnitOfMeasurementDetails.ToString();
                    eBayDetailDO.DetailID = count.ToString();
                    eBayDetailDO.Description = null;
                    eBayDetailDO.ExtraInfo = string.Empty;
                    // Suppresses the separator before the first item of each of the two lists
                    // below. It is reset between the two lists.
                    bool first = true;
                    if (null != dataFromeBay.UnitOfMeasurement)
                    {
                        if (dataFromeBay.UnitOfMeasurement.Length > 0)
                        {
                            #region Process suggested text
                            // Example: units with suggested texts "kg" and "lb", the first with
                            // alternate texts "kilogram" and "kilo" and the second with "pound",
                            // give "SuggestedTexts=kg;|;lb||AlternateTexts=kilogram,kilo;|;pound".
                            eBayDetailDO.ExtraInfo += "SuggestedTexts=";
                            foreach (UnitOfMeasurementType unitOfMeasurement in dataFromeBay.UnitOfMeasurement)
                            {
                                if (first) { first = false; } else { eBayDetailDO.ExtraInfo += ";|;"; }
                                eBayDetailDO.ExtraInfo += unitOfMeasurement.SuggestedText;
                            }
                            #endregion

                            #region Process alternate text
                            // A double bar separates the suggested-text part from the
                            // alternate-text part, apart from the ";|;" used between units.
                            eBayDetailDO.ExtraInfo += "||";
                            first = true;
                            eBayDetailDO.ExtraInfo += "AlternateTexts=";
                            foreach (UnitOfMeasurementType unitOfMeasurement in dataFromeBay.UnitOfMeasurement)
                            {
                                if (first) { first = false; } else { eBayDetailDO.ExtraInfo += ";|;"; }
                                // A unit's alternate texts are joined by commas. Each one is
                                // appended with a trailing comma, and the last comma is trimmed
                                // after the loop.
                                foreach (string alternateText in unitOfMeasurement.AlternateText)
                                {
                                    eBayDetailDO.ExtraInfo += alternateText + ",";
                                }

                                // TrimEnd removes every trailing comma. A unit with no alternate
                                // texts leaves the text ending in the preceding ";|;" or
                                // "AlternateTexts=", which TrimEnd does not change.
                                eBayDetailDO.ExtraInfo = eBayDetailDO.ExtraInfo.TrimEnd(",".ToCharArray());
                            }
                            #endregion
                        }
                    }

                    eBayDetailDO.Version = dataFromeBay.DetailVersion;
                    eBayDetailDO.UpdateTime = dataFromeBay.UpdateTime;
                    detailsAsDOs.Add(eBayDetailDO);
                }
            }
            return detailsAsDOs;
        }

        /// <summary>
        /// URL entries become rows whose ExtraInfo holds the URL and its type as two pairs.
        /// Description is null.
        /// </summary>
        private List<Main.DataObject.eBayDetailsDOType> ProcessURLDetails(SiteCodeType eBaySiteId, GeteBayDetailsResponseType apiResponse)
        {
            List<Main.DataObject.eBayDetailsDOType> detailsAsDOs = new List<Main.DataObject.eBayDetailsDOType>();
            if (null != apiResponse.URLDetails)
            {
                int count = 0;
                foreach (URLDetailsType dataFromeBay in apiResponse.URLDetails)
                {
                    count++;
                    Main.DataObject.eBayDetailsDOType eBayDetailDO = new Main.DataObject.eBayDetailsDOType();
                    eBayDetailDO.SiteID = eBaySiteId.ToString();
                    eBayDetailDO.DetailType = Main.DatabaseManager.eBayDetailsDetailTypeEnum.URLDetails.ToString();
                    eBayDetailDO.DetailID = count.ToString();
                    eBayDetailDO.Description = null;
                    eBayDetailDO.ExtraInfo = "URL=" + dataFromeBay.URL.ToString() + ";|;URLType=" + dataFromeBay.URLType.ToString();
                    eBayDetailDO.Version = dataFromeBay.DetailVersion;
                    eBayDetailDO.UpdateTime = dataFromeBay.UpdateTime;
                    detailsAsDOs.Add(eBayDetailDO);
                }
            }
            return detailsAsDOs;
        }

        /// <summary>
        /// VariationDetails is a single object, not an array, so at most one row is produced and
        /// its DetailID is "1". The counter goes from zero to one once.
        /// </summary>
        private List<Main.DataObject.eBayDetailsDOType> ProcessVariationDetails(SiteCodeType eBaySiteId, GeteBayDetailsResponseType apiResponse)
        {
            List<Main.DataObject.eBayDetailsDOType> detailsAsDOs = new List<Main.DataObject.eBayDetailsDOType>();
            if (null != apiResponse.VariationDetails)
            {
                int count = 0;
                var dataFromeBay = apiResponse.VariationDetails;
                count++;
                Main.DataObject.eBayDetailsDOType eBayDetailDO = new Main.DataObject.eBayDetailsDOType();
                eBayDetailDO.SiteID = eBaySiteId.ToString();
                eBayDetailDO.DetailType = Main.DatabaseManager.eBayDetailsDetailTypeEnum.VariationDetails.ToString();
                eBayDetailDO.DetailID = count.ToString();
                eBayDetailDO.Description = null;
                // Three variation limits stored as name=value pairs joined by ";|;". Version and
                // update time come from the same single object.
                eBayDetailDO.ExtraInfo = "MaxNamesPerVariationSpecificsSet=" + dataFromeBay.MaxNamesPerVariationSpecificsSet.ToString() + ";|;MaxValuesPerVariationSpecificsSetName=" + dataFromeBay.MaxValuesPerVariationSpecificsSetName.ToString() + ";|;MaxVariationsPerItem=" + dataFromeBay.MaxVariationsPerItem.ToString();
                eBayDetailDO.Version = dataFromeBay.DetailVersion;
                eBayDetailDO.UpdateTime = dataFromeBay.UpdateTime;
                detailsAsDOs.Add(eBayDetailDO);
            }
            return detailsAsDOs;
        }
        #endregion
    }
}
