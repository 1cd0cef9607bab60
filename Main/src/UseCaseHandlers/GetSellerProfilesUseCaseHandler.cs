/*
 * Reads eBay business policy profiles (payment, return policy, shipping) and shipping discount
 * profiles for seller accounts and stores them in the database. GetSellerProfiles picks the
 * accounts, GetSellerProfilesForSeller picks the sites, and GetSellerProfilesForSellerAndSite
 * makes the API calls and saves the results for one account and site. Each level builds its own
 * UseCaseResponseType, merges the level below into it and saves its performance data in a finally
 * block, so timing is recorded even when a call throws. The per-site step reads the account table
 * that GetSellerProfiles loads into a field, so that table must be loaded first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Common;
using Common.DataObject;
using Main.DatabaseManager;
using eBayAPIManager;
using eBayAPIManager.ebaySvc;
using eBayAPIManager.SellerProfilesManagementService;

namespace Main.UseCaseHandlers
{
    public class GetSellerProfilesUseCaseHandler : BaseUseCaseHandler
    {
        /// <summary>
        /// Instance-level lock: concurrent calls on the same handler run one at a time, since they
        /// share _dtSellerAccounts, _progressMessageHandler and _useCaseResponse.
        /// </summary>
        object alreadyInGetSellerProfiles = new object();

        private IProgressMessageHandler _progressMessageHandler;
        /// <summary>
        /// Snapshot of the seller accounts, reloaded on every GetSellerProfiles call and searched
        /// by user ID in GetSellerProfilesForSellerAndSite.
        /// </summary>
        private DataTable _dtSellerAccounts;
        private UseCaseResponseType _useCaseResponse;

        public UseCaseResponseType GetSellerProfiles(List<string> listOfSellerAccountsSelected, SiteCodeType? siteCode,
                                                     IProgressMessageHandler progressMessageHandler)
        {
            lock(alreadyInGetSellerProfiles)
            {
                // A new response for each call, so results from an earlier run on this instance
                // are not carried over.
                _useCaseResponse = new UseCaseResponseType();

                _dtSellerAccounts = DbManager.GetAllSellerAccounts();

                List<string> listOfSellerAccounts;

                // A null or empty selection means every account in the database. Otherwise the
                // given IDs are used as they are, and an ID for which the lookup finds no account
                // row reads nothing.
                if (listOfSellerAccountsSelected == null || listOfSellerAccountsSelected.Count == 0)
                {
                    listOfSellerAccounts = new List<string>();
                    foreach (DataRow dr in _dtSellerAccounts.Rows)
                    {
                        listOfSellerAccounts.Add(dr["UserID"] as string);
                    }
                }
                else
                {
                    listOfSellerAccounts = listOfSellerAccountsSelected;
                }

                // Stored on the instance, although the per-seller calls below receive the handler
                // as an argument.
                _progressMessageHandler = progressMessageHandler;
                foreach (string eBayUserID in listOfSellerAccounts)
                {
                    // Passing null profile IDs reads all profiles, which sets truncateExisting to
                    // true further down.
                    UseCaseResponseType sellerProfilesForSellerUseCaseResponse = GetSellerProfilesForSeller(eBayUserID, siteCode, null,
                                                                                                            progressMessageHandler);

                    _useCaseResponse.MergeResponse(sellerProfilesForSellerUseCaseResponse);
                }

                return _useCaseResponse;
            }
        }

        /// <summary>
        /// Reads profiles for one account. When selectedSiteCode has a value, only that site is
        /// read; when it is null, each site returned by GetSitesConfigured(true) is read in turn.
        /// </summary>
        internal UseCaseResponseType GetSellerProfilesForSeller(string eBayUserID, SiteCodeType? selectedSiteCode, long[] profileIDs,
                                                                IProgressMessageHandler progressMessageHandler)
        {
            UseCaseResponseType useCaseResponse = new UseCaseResponseType();
            useCaseResponse.PerformanceDataObject.EntityName = EntityNameEnum.GetSellerProfiles;
            useCaseResponse.PerformanceDataObject.AddInput("eBayUserID", eBayUserID);

            try
            {
                if (selectedSiteCode != null)
                {
                    UseCaseResponseType siteResponse = GetSellerProfilesForSellerAndSite(eBayUserID, selectedSiteCode.Value, profileIDs,
                                                                                         progressMessageHandler);
                    useCaseResponse.MergeResponse(siteResponse);
                }
                else
                {
                    string[] sites = DbManager.GetSitesConfigured(true);
                    foreach (string siteString in sites)
                    {
                        // Configured site strings must match SiteCodeType member names, because
                        // Enum.Parse throws otherwise. The finally still saves the performance
                        // data before the exception leaves this method.
                        SiteCodeType siteCode = (SiteCodeType) Enum.Parse(typeof (SiteCodeType), siteString);
                        UseCaseResponseType siteResponse = GetSellerProfilesForSellerAndSite(eBayUserID, siteCode, profileIDs, progressMessageHandler);
                        useCaseResponse.MergeResponse(siteResponse);
                    }
                }
            }
            finally
            {
                DbManager.SavePerformanceData(useCaseResponse.PerformanceDataObject);
            }

            return useCaseResponse;
        }

        private UseCaseResponseType GetSellerProfilesForSellerAndSite(string eBayUserID, SiteCodeType siteCode, long[] profileIDs,
                                                                      IProgressMessageHandler progressMessageHandler)
        {
            // The site is remapped before the performance inputs and progress messages are built,
            // so both of them show US.
            if (siteCode == SiteCodeType.eBayMotors)
            {
                //just read the US profiles for Motors site
                siteCode = SiteCodeType.US;
            }

            UseCaseResponseType useCaseResponse = new UseCaseResponseType();
            useCaseResponse.PerformanceDataObject.EntityName = EntityNameEnum.GetSellerProfiles;
            useCaseResponse.PerformanceDataObject.AddInput("eBayUserID", eBayUserID);
            useCaseResponse.PerformanceDataObject.AddInput("SiteID", siteCode.ToString());

            try
            {
                // Looks the account up in the table loaded by GetSellerProfiles. With no row, an
                // empty response is returned, and the finally still saves the performance data.
                DataRow drSellerAccount = DbManager.GetSellerAccountDataRow(_dtSellerAccounts, eBayUserID);
                if (drSellerAccount == null)
                {
                    return useCaseResponse;
                }

                // The stored UserID replaces the passed value, so the messages, the API instance
                // and the saves all use the form kept in the database.
                eBayUserID = Convert.ToString(drSellerAccount["UserID"]);
                string eBayAuthToken = drSellerAccount["eBayAuthToken"] as string;

                if (progressMessageHandler != null)
                {
                    progressMessageHandler.ShowProgressMessage(new InfoMessageType("Reading business profiles for eBay account '" + eBayUserID + "' for site: " + siteCode.ToString()));
                }

                // A per-account API instance that carries this seller's token.
                eBayAPIManagerType eBayAPIManager = ApiManager.CreateInstanceWithAuthToken(eBayAuthToken, eBayUserID);
                MySellerProfilesManagementServiceResponseType apiResponse = eBayAPIManager.GetSellerProfiles(siteCode, profileIDs);
                useCaseResponse.MergeResponse(apiResponse);

                // On failure the API errors were already merged above, so returning here reports
                // them without touching the stored profiles.
                if (!apiResponse.IsSuccessful())
                {
                    return useCaseResponse;
                }

                // The successful wrapper exposes the raw service response, which is cast here to
                // reach its three profile lists.
                GetSellerProfilesResponse response = ((MySellerProfilesManagementServiceAbstractResponseType) apiResponse).ApiResponse as GetSellerProfilesResponse;

                if (progressMessageHandler != null)
                {
                    progressMessageHandler.ShowProgressMessage(new InfoMessageType("Saving business profiles for eBay account '" + eBayUserID + "' for site: " + siteCode.ToString()));
                }

                // Example: profileIDs null or empty gives true, so each list saved below truncates
                // the stored profiles of its type. profileIDs {123} gives false, which keeps the
                // other stored profiles.
                bool truncateExisting = true;
                if (profileIDs != null && profileIDs.Length > 0)
                {
                    //if we are to read profiles for specific profile IDs, then dont truncate existing profiles in db.
                    truncateExisting = false;
                }

                // Each list is saved only when the response carries it, so a missing list causes
                // no save call for that profile type.
                if (response.paymentProfileList != null)
                {
                    MySqlResponseType truncateResponse;
                    DbManager.SavePaymentProfiles(out truncateResponse, siteCode, eBayUserID, response.paymentProfileList, truncateExisting);
                    useCaseResponse.MergeResponse(truncateResponse);
                }

                if (response.returnPolicyProfileList != null)
                {
                    MySqlResponseType truncateResponse;
                    DbManager.SaveReturnPolicyProfiles(out truncateResponse, siteCode, eBayUserID, response.returnPolicyProfileList,
                                                       truncateExisting);
                    useCaseResponse.MergeResponse(truncateResponse);
                }

                if (response.shippingPolicyProfile != null)
                {
                    MySqlResponseType truncateResponse;
                    DbManager.SaveShippingProfiles(out truncateResponse, siteCode, eBayUserID, response.shippingPolicyProfile,
                                                   truncateExisting);
                    useCaseResponse.MergeResponse(truncateResponse);
                }

                // Shipping discount profiles come from a separate call that does not take
                // profileIDs. They are saved only on success, and the outcome of this call is not
                // merged into the response.
                MyApiResponseType apiResponseShippingDiscountProfiles = eBayAPIManager.GetShippingDiscountProfiles(siteCode);
                if (apiResponseShippingDiscountProfiles.IsSuccessful())
                {
                    DbManager.SaveShippingDiscountProfiles(eBayUserID, siteCode, (apiResponseShippingDiscountProfiles as MyApiAbstractResponseType).ApiResponse as GetShippingDiscountProfilesResponseType);
                }

            }
            finally
            {
                DbManager.SavePerformanceData(useCaseResponse.PerformanceDataObject);
            }

            return useCaseResponse;
        }
    }
}
