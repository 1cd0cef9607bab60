/*
 * Refreshes the stored list of charities for one or more eBay sites, but only when the
 * EnableCharityListings setting reads as true. The public method checks its inputs and that
 * setting, then refreshes every site in turn. It merges each site's result and reports progress
 * through the optional handler. For each site it calls the GetCharities API, maps each returned
 * charity to an eBayCharityDOType and passes the list to the database manager for saving.
 * Performance data is recorded for the whole call and again for each site, and each is saved in a
 * finally block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

using Main.DataObject;
using Main.DatabaseManager;

using Common;

using eBayAPIManager;
using eBayAPIManager.ebaySvc;

namespace Main.UseCaseHandlers
{
    public class RefreshCharitiesUseCaseHandler : BaseUseCaseHandler
    {
        /// <summary>
        /// Returns an error when no site is given and an info-only response when charity listings
        /// are disabled; otherwise it refreshes each site. The shown code uses forceRefresh only as
        /// a performance input.
        /// </summary>
        public UseCaseResponseType RefreshCharities(List<SiteCodeType> sites, bool forceRefresh = true, IProgressMessageHandler progressMessageHandler = null)
        {
            UseCaseResponseType useCaseResponse = new UseCaseResponseType();
            if ((sites == null) || (sites.Count == 0))
            {
                useCaseResponse.AddErrorMessage("At least one site must be specified.");
                return useCaseResponse;
            }

            bool enableCharityListings = false;
            String settingValue = DbManager.GetSettingValue(SettingNameEnum.EnableCharityListings);  
            if (!string.IsNullOrWhiteSpace(settingValue))
            {
                // A value that Convert.ToBoolean cannot parse is ignored, which leaves the feature
                // disabled.
                try
                {
                    enableCharityListings = Convert.ToBoolean(settingValue);
                }
                catch (Exception) { }
            }

            if (!enableCharityListings)
            {
                useCaseResponse.AddInfoMessage("Refresh skipped as Charity Listings preference is not enabled");
                return useCaseResponse;
            }

            // Builds a display list of the sites. For US and UK the loop gives "US, UK, ", Trim
            // drops the trailing space and Remove drops the final comma, giving "US, UK".
            string sitesSelected = string.Empty;
            foreach (SiteCodeType siteCode in sites)
            {
                sitesSelected += siteCode.ToString() + ", ";
            }
            sitesSelected = sitesSelected.Trim();
            sitesSelected = sitesSelected.Remove(sitesSelected.Length - 1);

            useCaseResponse.PerformanceDataObject.EntityName = Common.DataObject.EntityNameEnum.eBayCharities;
            useCaseResponse.PerformanceDataObject.AddInput("SiteSelected", sitesSelected);
            useCaseResponse.PerformanceDataObject.AddInput("ForceRefresh", forceRefresh.ToString());
            try
            {
                // Every site is attempted even after one fails. Each failure is logged and its
                // messages are merged into the overall response.
                foreach (SiteCodeType siteCode in sites)
                {
                    if (progressMessageHandler != null)
                    {
                        progressMessageHandler.ShowProgressMessage(new InfoMessageType("Refreshing charities for site: " + siteCode.ToString()));
                    }

                    UseCaseResponseType response = RefreshCharities(siteCode, forceRefresh, progressMessageHandler);
                    if (!response.IsSuccessful())
                    {
                        LogManagerType.LogError(LogManager, "Charity refresh failed for site: " + siteCode.ToString());
                    }
                    useCaseResponse.MergeResponse(response);
                }

                // The closing message is chosen from the merged result: on success it lists all
                // the sites, otherwise it shows the first error.
                if (progressMessageHandler != null)
                {
                    if (useCaseResponse.IsSuccessful())
                    {
                        progressMessageHandler.ShowProgressMessage(new InfoMessageType("Charity refresh for site(s): " + sitesSelected + " successfully completed."));
                    }
                    else
                    {
                        progressMessageHandler.ShowProgressMessage(new ErrorMessageType(useCaseResponse.GetFirstErrorMessage));
                    }
                }
            }
            finally
            {
                DbManager.SavePerformanceData(useCaseResponse.PerformanceDataObject);
            }

            return useCaseResponse;
        }

        /// <summary>
        /// Refreshes one site by reading its charities from the API and, if that succeeds, saving
        /// them. The API response is merged before the check, so its errors reach the caller.
        /// </summary>
        private UseCaseResponseType RefreshCharities(SiteCodeType siteCode, bool forceRefresh, IProgressMessageHandler progressMessageHandler)
        {
            UseCaseResponseType useCaseResponse = new UseCaseResponseType();
            useCaseResponse.PerformanceDataObject.EntityName = Common.DataObject.EntityNameEnum.eBayCharities;
            useCaseResponse.PerformanceDataObject.AddInput("SiteSelected", siteCode.ToString());
            useCaseResponse.PerformanceDataObject.AddInput("ForceRefresh", forceRefresh.ToString());
            try
            {
                if (progressMessageHandler != null)
                {
                    progressMessageHandler.ShowProgressMessage(new InfoMessageType("Reading List of Charities from eBay for Site: " + siteCode.ToString()));
                }

                MyApiResponseType myApiResponse = ApiManager.GetCharities(siteCode);
                useCaseResponse.MergeResponse(myApiResponse);
                if (!myApiResponse.IsSuccessful())
                {
                    LogManagerType.LogError(LogManager, "API execution failed to determine charities for site: " + siteCode.ToString());
                    LogManagerType.LogError(LogManager, myApiResponse.GetFirstErrorMessage);
                    return useCaseResponse;
                }

                if (progressMessageHandler != null)
                {
                    progressMessageHandler.ShowProgressMessage(new InfoMessageType("Saving List of Charities received from eBay for Site: " + siteCode.ToString()));
                }

                MySqlResponseType response = SaveCharities(siteCode, myApiResponse);
                useCaseResponse.MergeResponse(response);
            }
            finally
            {
                DbManager.SavePerformanceData(useCaseResponse.PerformanceDataObject);
            }

            return useCaseResponse;
        }

        /// <summary>
        /// Times and logs the save. A response without charities counts as success and saves
        /// nothing; otherwise the result is whatever DbManager.SaveCharities returns.
        /// </summary>
        private MySqlResponseType SaveCharities(SiteCodeType siteCode, MyApiResponseType myApiResponse)
        {
            MySqlResponseType response = new MySqlResponseType();
            response.PerformanceDataObject.EntityName = Common.DataObject.EntityNameEnum.eBayCharities;
            string methodName = MethodBase.GetCurrentMethod().Name;
            LogManagerType.LogAPICalls(LogManager, string.Format("Method Start executing: {0}.", methodName));
            int stopWatch = StopWatchType.Start();
            bool success = false;
            try
            {
                // The cast expects the API payload to be a GetCharitiesResponseType; any other
                // non-null type throws InvalidCastException.
                GetCharitiesResponseType apiResponse = (GetCharitiesResponseType)myApiResponse.ApiResponse;
                if (apiResponse.Charity != null)
                {
                    List<eBayCharityDOType> charities = ProcessApiResponse(siteCode, apiResponse);

                    MySqlResponseType mySqlResponse;
                    success = DbManager.SaveCharities(out mySqlResponse, siteCode, charities);
                    response.AddChildPerformanceData(mySqlResponse.PerformanceDataObject);
                }
                else
                {
                    success = true;
                }
            }
            finally
            {
                // This block runs even when the save throws, so the timing and end-of-method
                // entries are still logged.
                TimeSpan timeSpan = StopWatchType.Stop(stopWatch);
                response.PerformanceDataObject.TotalExecutionTimeInMS = timeSpan.TotalMilliseconds;

                LogManagerType.LogAPICalls(LogManager, string.Format("Call {0} took {1}.", methodName, timeSpan.TotalSeconds.ToString() + " secs"));
                LogManagerType.LogAPICalls(LogManager, string.Format("Method End executing: {0}.", methodName));
            }

            // The error message is added only when the save returned false; an exception leaves
            // the method before this point.
            if (!success)
            {
                response.AddErrorMessage(string.Format("Failed to save {0}", TableNamesEnum.eBayCharities.ToString()));
            }
            return response;
        }

        /// <summary>
        /// Maps each API charity to a data object for the given site, keeping the API's order.
        /// </summary>
        private List<eBayCharityDOType> ProcessApiResponse(SiteCodeType siteCode, GetCharitiesResponseType apiResponse)
        {
            List<eBayCharityDOType> charites = new List<eBayCharityDOType>();
            foreach (CharityInfoType charityInfoType in apiResponse.Charity)
            {
                eBayCharityDOType charityDOType = new eBayCharityDOType();

                charityDOType.SiteID = siteCode;
                charityDOType.CharityID = charityInfoType.id;
                // Only the first three domains are kept, in slots 1 to 3. With two domains the
                // third slot is left unset, and a fourth domain would be dropped.
                if (charityInfoType.CharityDomain != null)
                {
                    if (charityInfoType.CharityDomain.Length > 0)
                    {
                        charityDOType.CharityDomain1 = charityInfoType.CharityDomain[0];
                    }
                    if (charityInfoType.CharityDomain.Length > 1)
                    {
                        charityDOType.CharityDomain2 = charityInfoType.CharityDomain[1];
                    }
                    if (charityInfoType.CharityDomain.Length > 2)
                    {
                        charityDOType.CharityDomain3 = charityInfoType.CharityDomain[2];
                    }
                }
                charityDOType.CharityRegion = charityInfoType.CharityRegion;
                charityDOType.Description = charityInfoType.Description;
                charityDOType.ExternalID = charityInfoType.ExternalID;
                charityDOType.LogoURL = charityInfoType.LogoURL;
                charityDOType.LogoURLSelling = charityInfoType.LogoURLSelling;
                charityDOType.Mission = charityInfoType.Mission;
                charityDOType.Name = charityInfoType.Name;
                charityDOType.PopularityIndex = charityInfoType.PopularityIndex;
                charityDOType.EIN = charityInfoType.EIN;
                charityDOType.ShowMultipleDonationAmountInCheckout = charityInfoType.ShowMultipleDonationAmountInCheckout;

                charites.Add(charityDOType);
            }
            return charites;
        }
    }
}
