/*
 * Refreshes the locally stored eBay category data for a set of sites and records performance and
 * error information about the run. The public entry point stores its arguments in instance fields,
 * then walks each site in turn. For each site it compares eBay's category version with the locally
 * stored one and, when they differ or a refresh is forced, saves categories, then category
 * features, then category mappings. After those steps it saves the site's properties. Each step
 * has its own response object, and each response is merged into one use-case response that the
 * caller gets back. Performance data is saved and any error messages are logged even when a step
 * throws.
 */
using Common;
using Common.DataObject;
using eBayAPIManager;
using eBayAPIManager.ebaySvc;
using Main.DataObject;
using Main.DatabaseManager;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;

namespace Main.UseCaseHandlers
{
    /// <summary>
    /// Holds per-call state in fields, so one instance should run one refresh at a time; a second
    /// call overwrites the sites, flag, handler and response of the first.
    /// </summary>
    public class RefreshCategoriesUseCaseHandler : BaseUseCaseHandler
    {
        /// <summary>
        /// Sites to process; replaced by the configured sites when the caller passes null or an
        /// empty list.
        /// </summary>
        List<SiteCodeType> _sitesSelected;
        /// <summary>
        /// When true, categories, features and mappings are saved even if the eBay and local
        /// versions match.
        /// </summary>
        bool _forceRefresh;
        /// <summary>
        /// Optional sink for progress text; every use is guarded by a null check, so null simply
        /// means no progress is shown.
        /// </summary>
        IProgressMessageHandler _progressMessageHandler;
        /// <summary>
        /// Response for the current call; created fresh by the public method and filled by every
        /// step through MergeResponse or AddErrorMessage.
        /// </summary>
        UseCaseResponseType _useCaseResponse;

        /// <summary>
        /// Entry point: forceRefresh defaults to true, so callers that omit it always re-download
        /// categories, features and mappings regardless of the version check.
        /// </summary>
        public UseCaseResponseType RefreshCategories(List<SiteCodeType> siteCodes, bool forceRefresh = true, IProgressMessageHandler progressMessageHandler = null)
        {
            _sitesSelected = siteCodes;
            _forceRefresh = forceRefresh;
            _progressMessageHandler = progressMessageHandler;
            // Must be created before the private overload runs, because every step writes into
            // this shared response.
            _useCaseResponse = new UseCaseResponseType();
            // The overload takes no arguments and reads the fields set above, so those fields must
            // be assigned first.
            RefreshCategories();
            return _useCaseResponse;
        }

        private void RefreshCategories()
        {
            // if there aren't any sites selected, make all sites active.
            if (_sitesSelected == null || _sitesSelected.Count == 0)
            {
                // get configured sites from db
                string[] sitesConfigured = DbManager.GetSitesConfigured();
                // This lookup runs before the try block, so if it throws, no performance data is
                // saved and no errors are logged.
                _sitesSelected = new List<SiteCodeType>();
                foreach(string site in sitesConfigured)
                {
                    // Each configured site string must match a SiteCodeType member name exactly;
                    // Enum.Parse throws on an unknown name.
                    _sitesSelected.Add((SiteCodeType)Enum.Parse(typeof(SiteCodeType), site));
                }
            }

            _useCaseResponse.PerformanceDataObject.EntityName = EntityNameEnum.Category;
            // Inputs are recorded on the response's performance object, which is saved once in the
            // finally block below.
            _useCaseResponse.PerformanceDataObject.AddInput("Sites Selected", eBayAPIManagerType.GetSitesSelectedAsCSV(_sitesSelected));
            _useCaseResponse.PerformanceDataObject.AddInput("ForceRefresh", _forceRefresh.ToString());
            try
            {
                // Sites run one after another. RefreshCategoriesForSite catches its own
                // exceptions, so a failing site adds an error and the loop moves on to the next
                // one.
                foreach (SiteCodeType site in _sitesSelected)
                {
                    RefreshCategoriesForSite(site);
                }
            }
            finally
            {
                // Saves data
                DbManager.SavePerformanceData(_useCaseResponse.PerformanceDataObject);

                // Runs after saving performance data, so errors are logged whether the loop
                // completed or an exception escaped it.
                if (_useCaseResponse.HasErrors())
                {
                    // if there are any errors, write then to logs
                    foreach(AbstractMessageType message in _useCaseResponse.GetMessagesOfType(MessageTypeEnum.Error))
                    {
                        // Only Error messages are logged here; any other message types stay in the
                        // returned response.
                        LogManagerType.LogError(LogManager, message.Content);
                    }
                }
            }
        }

        /// <summary>
        /// Handles one site. Early returns skip the site-properties save, so those properties are
        /// written only when the version check succeeds and every refresh step that ran succeeded.
        /// </summary>
        private void RefreshCategoriesForSite(SiteCodeType siteCode)
        {
            // Writes to the same performance object as the caller, so the Site and ForceRefresh
            // inputs are added once per site on top of the run-level inputs.
            _useCaseResponse.PerformanceDataObject.EntityName = EntityNameEnum.Category;
            _useCaseResponse.PerformanceDataObject.AddInput("Site", siteCode.ToString());
            _useCaseResponse.PerformanceDataObject.AddInput("ForceRefresh", _forceRefresh.ToString());

            try
            {
                // determines if we need to refresh categories
                //      - check latest version on eBay site
                //      - compare against latest version stored locally
                bool refresh = false;

                // 1. Check latest version on eBay site
                if(_progressMessageHandler != null)
                    _progressMessageHandler.ShowProgressMessage(new InfoMessageType("Checking latest version of categories available on eBay for site: " + siteCode));
                // The version call is made even when _forceRefresh is true, because its
                // GetCategoriesResponseType is needed later to build the site properties.
                MyApiResponseType apiResponse = ApiManager.GetCategoriesVersion(siteCode);
                _useCaseResponse.MergeResponse(apiResponse);
                if (!apiResponse.IsSuccessful())
                {
                    // Returns without touching the database, so a site whose version cannot be
                    // read keeps its old categories and properties.
                    _useCaseResponse.AddErrorMessage("API execution failed to determine categories version for site: " + siteCode);
                    return;
                }
                GetCategoriesResponseType getCategoriesResponseType = apiResponse.ApiResponse as GetCategoriesResponseType;
                // Convert.ToInt64 throws on a non-numeric version string; the exception is caught
                // below and recorded as an exception message.
                long latestVersionOnEbay = Convert.ToInt64(getCategoriesResponseType.CategoryVersion);

                // 2. Compare against latest version stored locally
                if(_progressMessageHandler != null)
                    _progressMessageHandler.ShowProgressMessage(new InfoMessageType("Checking latest version of categories stored locally for site: " + siteCode));
                MySqlResponseType dbResponse;
                // The database response is merged but not checked, so the returned version is
                // compared even if the read reported a problem.
                long latestVersionInDb = DbManager.GetCategoriesVersion(out dbResponse, siteCode);
                _useCaseResponse.MergeResponse(dbResponse);
                // Any difference triggers a refresh, not only a newer eBay version. Example: eBay
                // reports 120 and the database holds 118, so refresh is true; both at 120 gives
                // false, and saving then depends only on _forceRefresh.
                refresh = (latestVersionOnEbay != latestVersionInDb);

                SitePropertiesDOType sitePropertiesDO;
                MySqlResponseType sitePropertiesResponse;
                // The three saves run in order: categories, then features, then mappings. A
                // failure stops the later steps and also skips the site-properties save at the
                // end.
                if (refresh || _forceRefresh)
                {
                    // Save categories from eBay to Db
                    if(_progressMessageHandler != null)
                        _progressMessageHandler.ShowProgressMessage(new InfoMessageType("Saving categories for site: " + siteCode));
                    MyMethodResponseType saveCategoriesResponse = SaveCategories(siteCode);
                    // The categories response is always merged, while the features and mappings
                    // responses below are merged only when they fail.
                    _useCaseResponse.MergeResponse(saveCategoriesResponse);
                    if (!saveCategoriesResponse.IsSuccessful())
                    {
                        return;
                    }

                    // Save category Features from eBay to Db
                    if(_progressMessageHandler != null)
                        _progressMessageHandler.ShowProgressMessage(new InfoMessageType("Saving category features for site: " + siteCode));
                    MyMethodResponseType saveCategoryFeaturesResponse = SaveCategoryFeatures(siteCode);
                    if (!saveCategoryFeaturesResponse.IsSuccessful())
                    {
                        _useCaseResponse.MergeResponse(saveCategoryFeaturesResponse);
                        return;
                    }

                    // Save latest category mappings to Db
                    if(_progressMessageHandler != null)
                        _progressMessageHandler.ShowProgressMessage(new InfoMessageType("Saving category mappings for site: " + siteCode));
                    MyMethodResponseType saveCategoryMappingsResponse = SaveCategoryMappings(siteCode);
                    if (!saveCategoryMappingsResponse.IsSuccessful())
                    {
                        _useCaseResponse.MergeResponse(saveCategoryMappingsResponse);
                        return;
                    }
                }

                // Save category properties for this site
                sitePropertiesDO = CreateSitePropertiesDO(getCategoriesResponseType, siteCode);
                DbManager.SaveSiteProperties(out sitePropertiesResponse, sitePropertiesDO);
                _useCaseResponse.MergeResponse(sitePropertiesResponse);
            }
            catch (Exception ex)
            {
                // Task.Wait and Task.WaitAll in the helpers surface faults as an
                // AggregateException, which ends up here, is logged, and becomes an exception
                // message on the use-case response.
                LogManagerType.LogException(LogManager, ex);
                _useCaseResponse.AddExceptionMessage(ex);
            }
        }

        /// <summary>
        /// Retrieves the categories of the given site from eBay and saves them in the database.
        /// </summary>
        private MyMethodResponseType SaveCategories(SiteCodeType siteCode)
        {
            // Has its own response and timing; the caller merges it into the use-case response.
            MyMethodResponseType useCaseResponse = new MyMethodResponseType();
            useCaseResponse.PerformanceDataObject.EntityName = EntityNameEnum.Categories;
            useCaseResponse.PerformanceDataObject.AddInput("Site", siteCode.ToString());
            DateTime startTime = DateTime.UtcNow;
            try
            {
                // Get latest categories available on eBay
                if (_progressMessageHandler != null)
                    _progressMessageHandler.ShowProgressMessage(new InfoMessageType("Getting categories from eBay for site: " + siteCode.ToString()));
                List<Task> tasks = new List<Task>();
                // Downloads the site's full category list; the single task is waited on through
                // WaitAll, which blocks this thread until the download completes.
                Task<MyApiResponseType> getCategoriesTask = ApiManager.GetCategoriesAsync(siteCode, null, false);
                tasks.Add((Task)getCategoriesTask);
                Task.WaitAll(tasks.ToArray());
                // A null result is treated as failure with an explicit message, unlike an
                // unsuccessful response, whose own messages arrive through the merge below.
                if (getCategoriesTask.Result == null)
                {
                    useCaseResponse.AddErrorMessage("API GetCategoriesAsync() failed");
                    return useCaseResponse;
                }
                MyApiResponseType getCategoriesResponse = getCategoriesTask.Result;
                useCaseResponse.MergeResponse(getCategoriesResponse);
                if (!getCategoriesResponse.IsSuccessful())
                {
                    return useCaseResponse;
                }
                GetCategoriesResponseType getCategoriesResponseType = getCategoriesResponse.ApiResponse as GetCategoriesResponseType;
                // A response of some other type ends the method with only the messages merged so
                // far, and nothing is saved.
                if (getCategoriesResponseType == null)
                {
                    return useCaseResponse;
                }

                // Save latest categories in eBay Manager database
                if(_progressMessageHandler != null)
                    _progressMessageHandler.ShowProgressMessage(new InfoMessageType("Saving categories received from eBay for site: " + siteCode.ToString()));
                // Saves the whole CategoryArray in one call and blocks until the database task
                // completes.
                Task<MySqlResponseType> saveCategoriesTask = DbManager.SaveCategoriesAsync(siteCode, getCategoriesResponseType.CategoryArray);
                saveCategoriesTask.Wait();
                useCaseResponse.MergeResponse(saveCategoriesTask.Result);
            }
            finally
            {
                // Runs on every exit path, including the early returns, so the time spent is
                // always recorded.
                useCaseResponse.PerformanceDataObject.TotalExecutionTimeInMS = (DateTime.UtcNow - startTime).TotalMilliseconds;
            }

            // return result
            return useCaseResponse;
        }

        /// <summary>
        /// Downloads category features once, then writes features and listing durations from that
        /// same response.
        /// </summary>
        private MyMethodResponseType SaveCategoryFeatures(SiteCodeType siteCode)
        {
            // set up use case response
            MyMethodResponseType useCaseResponse = new MyMethodResponseType();
            useCaseResponse.PerformanceDataObject.EntityName = EntityNameEnum.CategoryFeature;
            useCaseResponse.PerformanceDataObject.AddInput("Site", siteCode.ToString());
            DateTime startTime = DateTime.UtcNow;
            try
            {
                // Get latest category features available on eBay
                if (_progressMessageHandler != null)
                    _progressMessageHandler.ShowProgressMessage(new InfoMessageType("Getting category features from eBay for site: " + siteCode.ToString()));
                MyApiResponseType apiResponse = null;
                // The third argument is true here, while SaveCategories passes false for its
                // download.
                Task<MyApiResponseType> getCategoryFeaturesTask = ApiManager.GetCategoryFeaturesAsync(siteCode, null, true);
                getCategoryFeaturesTask.Wait();
                if (getCategoryFeaturesTask.Result == null)
                {
                    useCaseResponse.AddErrorMessage("API GetCategoryFeaturesAsync failed");
                    return useCaseResponse;
                }
                apiResponse = getCategoryFeaturesTask.Result;
                useCaseResponse.MergeResponse(apiResponse);
                if (!apiResponse.IsSuccessful())
                {
                    return useCaseResponse;
                }
                GetCategoryFeaturesResponseType getCategoryFeaturesResponse = apiResponse.ApiResponse as GetCategoryFeaturesResponseType;
                if (getCategoryFeaturesResponse == null)
                {
                    return useCaseResponse;
                }
                // A successful response with no Category array ends the method without saving
                // anything, and no error is added.
                if (getCategoryFeaturesResponse.Category == null)
                {
                    return useCaseResponse;
                }

                // Save latest category features in eBay Manager database
                if(_progressMessageHandler != null)
                    _progressMessageHandler.ShowProgressMessage(new InfoMessageType("Saving category features received from eBay for site: " + siteCode.ToString()));
                MySqlResponseType saveCategoryFeaturesResponse;
                MySqlResponseType saveListingDurationsResponse;
                // using parallel tasks to improve performance
                List<Task> tasks = new List<Task>();
                // Both database writes start before either is awaited, so they run at the same
                // time and the method waits for both.
                Task<MySqlResponseType> saveCategoryFeaturesTask = DbManager.SaveCategoryFeaturesAsync(siteCode, getCategoryFeaturesResponse);
                Task<MySqlResponseType> saveListingDurationsTask = DbManager.SaveListingDurationsAsync(siteCode, getCategoryFeaturesResponse);
                tasks.Add(saveCategoryFeaturesTask);
                tasks.Add(saveListingDurationsTask);
                Task.WaitAll(tasks.ToArray());
                // A null result from either task stops the method with an error, and the other
                // task's outcome is not inspected.
                if (saveCategoryFeaturesTask.Result == null)
                {
                    useCaseResponse.AddErrorMessage("DbManager SaveCategoryFeaturesAsync failed");
                    return useCaseResponse;
                }
                if (saveListingDurationsTask.Result == null)
                {
                    useCaseResponse.AddErrorMessage("DbManager SaveListingDurationsAsync failed");
                    return useCaseResponse;
                }

                saveCategoryFeaturesResponse = saveCategoryFeaturesTask.Result;
                // Only failed save responses are merged, so successful saves add no messages to
                // this method's response.
                if (!saveCategoryFeaturesResponse.IsSuccessful())
                {
                    useCaseResponse.MergeResponse(saveCategoryFeaturesResponse);
                }

                saveListingDurationsResponse = saveListingDurationsTask.Result;
                if (!saveListingDurationsResponse.IsSuccessful())
                {
                    useCaseResponse.MergeResponse(saveListingDurationsResponse);
                }
            }
            finally
            {
                useCaseResponse.PerformanceDataObject.TotalExecutionTimeInMS = (DateTime.UtcNow - startTime).TotalMilliseconds;
            }

            // return result
            return useCaseResponse;
        }

        /// <summary>
        /// Wraps RefreshCategoryMappings so the mapping step is timed and returns a
        /// MyMethodResponseType like the other two save steps.
        /// </summary>
        private MyMethodResponseType SaveCategoryMappings(SiteCodeType siteCode)
        {
            // set up use case response
            MyMethodResponseType useCaseResponse = new MyMethodResponseType();
            useCaseResponse.PerformanceDataObject.EntityName = EntityNameEnum.CategoryMapping;
            useCaseResponse.PerformanceDataObject.AddInput("Site", siteCode.ToString());
            DateTime startTime = DateTime.UtcNow;
            try
            {
                // RefreshCategoryMappings saves its own performance data separately, so mapping
                // timings are recorded both there and in this wrapper.
                UseCaseResponseType categoryMappingResponse = RefreshCategoryMappings(siteCode);
                useCaseResponse.MergeResponse(categoryMappingResponse);
            }
            finally
            {
                useCaseResponse.PerformanceDataObject.TotalExecutionTimeInMS = (DateTime.UtcNow - startTime).TotalMilliseconds;
            }

            // return result
            return useCaseResponse;
        }

        /// <summary>
        /// Turns the version-check response into the row saved by DbManager.SaveSiteProperties; a
        /// null response gives null.
        /// </summary>
        private SitePropertiesDOType CreateSitePropertiesDO(GetCategoriesResponseType apiResponse, SiteCodeType siteSelected)
        {
            SitePropertiesDOType responseDO = null;

            if (apiResponse == null)
            {
                return responseDO;
            }

            responseDO = new SitePropertiesDOType();
            responseDO.SiteCode = siteSelected;
            // Same conversion as the version check, so the stored version matches the one compared
            // there.
            responseDO.LatestCategoryVersion = Convert.ToInt64(apiResponse.CategoryVersion);

            // Each Specified flag decides between the value and null. Example: when
            // MinimumReservePriceSpecified is false, null is stored rather than the field's
            // default value.
            if (apiResponse.MinimumReservePriceSpecified)
            {
                responseDO.MinimumReservePrice = apiResponse.MinimumReservePrice;
            }
            else
            {
                responseDO.MinimumReservePrice = null;
            }

            if (apiResponse.ReduceReserveAllowedSpecified)
            {
                responseDO.ReduceReserveAllowed = apiResponse.ReduceReserveAllowed;
            }
            else
            {
                responseDO.ReduceReserveAllowed = null;
            }

            if (apiResponse.ReservePriceAllowedSpecified)
            {
                responseDO.ReservePriceAllowed = apiResponse.ReservePriceAllowed;
            }
            else
            {
                responseDO.ReservePriceAllowed = null;
            }

            if (apiResponse.UpdateTimeSpecified)
            {
                responseDO.LastUpdatedOn = apiResponse.UpdateTime;
            }
            else
            {
                responseDO.LastUpdatedOn = null;
            }

            return responseDO;

        }

        /// <summary>
        /// Fetches the mapping list from eBay and saves it through the overload below; its
        /// performance data is saved in its own finally block.
        /// </summary>
        private UseCaseResponseType RefreshCategoryMappings(SiteCodeType siteCode)
        {
            UseCaseResponseType useCaseResponse = new UseCaseResponseType();
            useCaseResponse.PerformanceDataObject.EntityName = EntityNameEnum.CategoryMappings;
            useCaseResponse.PerformanceDataObject.AddInput("Site", siteCode.ToString());
            useCaseResponse.PerformanceDataObject.AddInput("ForceRefresh", _forceRefresh.ToString());

            try
            {
                // Get category mappings details from eBay
                if (_progressMessageHandler != null)
                    _progressMessageHandler.ShowProgressMessage(new InfoMessageType("Getting category mappings from eBay for site: " + siteCode.ToString()));
                Task<MyApiResponseType> apiTask = ApiManager.GetCategoryMappingsAsync(siteCode);
                apiTask.Wait();
                // A null task result adds an error but still passes through the finally block, so
                // the performance data is saved.
                if (apiTask.Result == null)
                {
                    useCaseResponse.AddErrorMessage("API GetCategoryMappingsAsync failed.");
                    return useCaseResponse;
                }
                MyApiResponseType apiResponseType = apiTask.Result;
                if (!apiResponseType.IsSuccessful())
                {
                    // Merges eBay's failure messages and also writes a log entry for this site.
                    useCaseResponse.MergeResponse(apiResponseType);
                    LogManagerType.LogError(LogManager, "API execution failed to determine category mappings for site: " + siteCode.ToString());
                    return useCaseResponse;
                }

                // Save category mappings in database
                if (_progressMessageHandler != null)
                    _progressMessageHandler.ShowProgressMessage(new InfoMessageType("Saving category mappings received from eBay for site: " + siteCode.ToString()));
                // Calls the two-argument overload, which converts and stores the mappings; this is
                // not a recursive call to the wrapper above.
                MySqlResponseType dbResponse = SaveCategoryMappings(siteCode, apiResponseType);
                if (!dbResponse.IsSuccessful())
                {
                    // Only a failed save is merged, so a successful save adds no messages here.
                    useCaseResponse.MergeResponse(dbResponse);
                }
            }
            finally
            {
                // Save performance data
                DbManager.SavePerformanceData(useCaseResponse.PerformanceDataObject);
            }

            // return result
            return useCaseResponse;
        }

        /// <summary>
        /// Converts the API mapping list and saves it, logging start, end and elapsed seconds
        /// through LogAPICalls and timing the work with StopWatchType.
        /// </summary>
        private MySqlResponseType SaveCategoryMappings(SiteCodeType siteCode, MyApiResponseType myApiResponse)
        {
            MySqlResponseType useCaseResponse = new MySqlResponseType();
            useCaseResponse.PerformanceDataObject.EntityName = EntityNameEnum.CategoryMapping;

            // Reflection gives this method's name for the log lines, so the logged name follows
            // the method if it is renamed.
            string methodName = MethodBase.GetCurrentMethod().Name;
            LogManagerType.LogAPICalls(LogManager, String.Format("Method Start executing: {0}.", methodName));
            // Start returns an index that must be passed to Stop in the finally block to get the
            // elapsed time for this run.
            int stopWatchIndex = StopWatchType.Start();

            bool operationSuccessfull = false;
            try
            {
                // Direct cast: a response of another type throws InvalidCastException, which the
                // callers' catch records.
                GetCategoryMappingsResponseType apiResponse = (GetCategoryMappingsResponseType)myApiResponse.ApiResponse;
                // A null mapping list counts as success with nothing saved.
                if (apiResponse.CategoryMapping != null)
                {
                    List<eBayCategoryMappingsDOType> cmDOList = ProcessApiResponse(siteCode, apiResponse);
                    Task<MySqlResponseType> saveTask = DbManager.SaveCategoryMappingsAsync(siteCode, cmDOList);
                    saveTask.Wait();
                    if (saveTask.Result == null)
                    {
                        useCaseResponse.AddErrorMessage("DbManager SaveCategoryMappingsAsync failed");
                        // This return inside try skips the failure message added after the finally
                        // block, though the timing and end-of-method logs still run.
                        return useCaseResponse;
                    }
                    MySqlResponseType saveResponse = saveTask.Result;
                    operationSuccessfull = saveResponse.IsSuccessful();
                    // The save's performance data is attached here. Its messages are copied into
                    // this response only when the save failed.
                    useCaseResponse.AddChildPerformanceData(saveResponse.PerformanceDataObject);
                    if (!operationSuccessfull)
                    {
                        useCaseResponse.MergeResponse(saveResponse);
                    }
                }
                else
                {
                    // Marks success so the check after the finally block adds no error for an
                    // empty mapping list.
                    operationSuccessfull = true;
                }
            }
            finally
            {
                // stop watch
                TimeSpan timeSpentInProcess = StopWatchType.Stop(stopWatchIndex);
                useCaseResponse.PerformanceDataObject.TotalExecutionTimeInMS = timeSpentInProcess.TotalMilliseconds;

                // Elapsed time is logged in seconds, while the performance data above keeps it in
                // milliseconds.
                LogManagerType.LogAPICalls(LogManager, String.Format("Call {0} took {1}.", methodName, timeSpentInProcess.TotalSeconds.ToString() + " secs"));
                LogManagerType.LogAPICalls(LogManager, String.Format("Method End executing: {0}.", methodName));
            }

            if (!operationSuccessfull)
            {
                // The failure note is added to the API response passed in, not to the response
                // returned from this method.
                myApiResponse.AddErrorMessage(String.Format("Failed to save {0}", TableNamesEnum.eBayCategoryMappings.ToString()));
            }

            return useCaseResponse;
        }

        /// <summary>
        /// Builds one data object per API mapping entry, in the API's order, with no deduplication.
        /// Example: an entry with oldID A and id B becomes a row with OldCategoryID A and
        /// NewCategoryID B for this site.
        /// </summary>
        private List<eBayCategoryMappingsDOType> ProcessApiResponse(SiteCodeType siteCode, GetCategoryMappingsResponseType apiResponse)
        {
            List<eBayCategoryMappingsDOType> cmDOList = new List<eBayCategoryMappingsDOType>();
            // The caller checks that CategoryMapping is not null before calling, so this loop can
            // enumerate it directly.
            foreach (CategoryMappingType cmType in apiResponse.CategoryMapping)
            {
                eBayCategoryMappingsDOType cmDO = new eBayCategoryMappingsDOType();
                cmDO.SiteID = siteCode;
                cmDO.OldCategoryID = cmType.oldID;
                cmDO.NewCategoryID = cmType.id;
                cmDOList.Add(cmDO);
            }

            return cmDOList;
        }
    }
}
