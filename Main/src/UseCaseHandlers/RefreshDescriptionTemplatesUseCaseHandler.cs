/*
 * Downloads eBay description templates for the chosen sites and saves their groups and templates
 * to the database. The list overload stores the category, force flag and progress handler in
 * fields, then calls the per-site overload for each site and merges every response. The per-site
 * overload reads those fields, so calling it directly uses whatever the last list call stored.
 */
using System.Collections.Generic;
using eBayAPIManager;
using eBayAPIManager.ebaySvc;
using Common;
using Common.DataObject;
using Main.DatabaseManager;


namespace Main.UseCaseHandlers
{
    public class RefreshDescriptionTemplatesUseCaseHandler : BaseUseCaseHandler
    {
        private List<SiteCodeType> siteCodes = null;
        private string categoryID = null;
        private bool forceRefresh;
        private IProgressMessageHandler progressMessageHandler = null;
        private UseCaseResponseType useCaseResponse = null;


        /// <summary>
        /// Sites after the first unsuccessful one are not processed; the merged response holds
        /// everything up to and including that failure.
        /// </summary>
        public UseCaseResponseType RefreshDescriptionTemplates(List<SiteCodeType> siteCodes,
                string categoryID = null, bool forceRefresh = true,
                IProgressMessageHandler progressMessageHandler = null)
        {
            this.siteCodes = siteCodes;
            this.categoryID = categoryID;
            this.forceRefresh = forceRefresh;
            this.progressMessageHandler = progressMessageHandler;
            this.useCaseResponse = new UseCaseResponseType();

            foreach (var siteCode in siteCodes)
            {
                var tmpResponse = RefreshDescriptionTemplates(siteCode);
                useCaseResponse.MergeResponse(tmpResponse);
                if (!tmpResponse.IsSuccessful())
                    break;
            }

            return useCaseResponse;
        }

        /// <summary>
        /// Fetches the site's templates using the stored categoryID, then saves groups before
        /// templates. Each failure returns early, and the finally block records performance data in
        /// every case.
        /// </summary>
        public UseCaseResponseType RefreshDescriptionTemplates(SiteCodeType siteCode)
        {
            UseCaseResponseType response = new UseCaseResponseType();

            response.PerformanceDataObject.EntityName = EntityNameEnum.eBayDescTemplate;

            response.PerformanceDataObject.AddInput("Site", siteCode.ToString());
            // This is null when no category was given, and it is recorded as is.
            response.PerformanceDataObject.AddInput("CategoryId", categoryID);
            response.PerformanceDataObject.AddInput("ForceRefresh", forceRefresh.ToString());

            try
            {
                if (progressMessageHandler != null)
                    progressMessageHandler.ShowProgressMessage(new InfoMessageType("Reading description templates from eBay for site: " + siteCode.ToString()));

                //get the descriptions templates for this site id
                MyApiResponseType myResponse = ApiManager.GetDescriptionTemplates(siteCode, categoryID);
                response.MergeResponse(myResponse);

                if (!myResponse.IsSuccessful())
                    return response;

                GetDescriptionTemplatesResponseType getDescriptionTemplatesResponse = (GetDescriptionTemplatesResponseType)myResponse.ApiResponse;

                MySqlResponseType mySqlResponse;
                // Groups are saved first, and templates are not saved if the groups fail.
                bool result = DbManager.SaveeBayDescTemplateGroups(out mySqlResponse, siteCode, getDescriptionTemplatesResponse);
                response.MergeResponse(mySqlResponse);
                if (!result)
                    return response;

                if (progressMessageHandler != null)
                    progressMessageHandler.ShowProgressMessage(new InfoMessageType("Saving description templates received from eBay for site: " + siteCode.ToString()));
                MySqlResponseType mySqlResponse1;
                result = DbManager.SaveeBayDescTemplates(out mySqlResponse1, siteCode, getDescriptionTemplatesResponse);
                response.MergeResponse(mySqlResponse1);
                if (!result)
                    return response;
            }
            finally
            {
                DbManager.SavePerformanceData(response.PerformanceDataObject);
            }

            return response;
        }
    }
}
