/*
 * Pulls eBay vehicle-compatibility search names and their value trees for the chosen sites, stores
 * them in the database, and records the data versions eBay reports. The public entry point goes
 * through each site. The site-level overload picks the categories to refresh: the caller's
 * category, or one leaf category per supported vehicle type. The category-level overload finds the
 * category's vehicle type, then fetches and saves names, then values, then versions. The entry
 * point's options and the two version strings from the latest version check live in fields, so the
 * version check must run before the version is saved, and calls on one instance share these
 * fields.
 */
using System;
using System.Data;
using System.Collections.Generic;
using eBayAPIManager;
using eBayAPIManager.ebaySvc;
using eBayAPIManager.ProductMetadataService;
using Common;
using Common.DataObject;
using Main.DataObject;
using Main.DatabaseManager;

namespace Main.UseCaseHandlers
{
    public class RefreshCompatibilitiesUseCaseHandler : BaseUseCaseHandler
    {
        private List<SiteCodeType> _sitesSelected = null;
        private string _categoryID = null;
        private bool _forceRefresh;
        private IProgressMessageHandler _progressMessageHandler = null;
        /// <summary>
        /// Collects only the per-site responses that failed; it is replaced with a new object on
        /// each RefreshCompatibilities call.
        /// </summary>
        private UseCaseResponseType _useCaseResponse = null;
        /// <summary>
        /// Names and values versions from the most recent successful HasCompatibilityVersionChanged
        /// call; they are written to the database after a category's values are saved.
        /// </summary>
        private string _namesVersionPerApi = null;
        private string _valuesVersionPerApi = null;

        /// <summary>
        /// Refreshes each site in turn and returns the merged result. Only failed site responses
        /// are merged, so messages from successful sites are not returned, such as the info message
        /// for a site without compatibility support. forceRefresh defaults to true, which fetches
        /// data even when eBay's versions match the stored ones.
        /// </summary>
        public UseCaseResponseType RefreshCompatibilities(List<SiteCodeType> sitesSelected, 
            string categoryID = null, bool forceRefresh = true, 
            IProgressMessageHandler progressMessageHandler = null)
        {
            // These are kept in fields because the overloads below and their progress messages
            // read them instead of taking parameters.
            _sitesSelected = sitesSelected;
            _categoryID = categoryID;
            _forceRefresh = forceRefresh;
            _progressMessageHandler = progressMessageHandler;

            _useCaseResponse = new UseCaseResponseType();

            foreach (var siteCode in sitesSelected)
            {
                if (_progressMessageHandler != null)
                    _progressMessageHandler.ShowProgressMessage(new InfoMessageType("Reading compatibility info from eBay for site: " + siteCode.ToString()));

                UseCaseResponseType useCaseResponse = RefreshCompatibilitySearchNamesAndValues(siteCode);

                if (!useCaseResponse.IsSuccessful())
                {
                    _useCaseResponse.MergeResponse(useCaseResponse);
                }
            }

            return _useCaseResponse;
        }

        /// <summary>
        /// Chooses the categories to refresh for one site and refreshes each. Its own performance
        /// record is saved in the finally block, which also runs on early returns and exceptions,
        /// and each category-level call saves a record of its own.
        /// </summary>
        private UseCaseResponseType RefreshCompatibilitySearchNamesAndValues(SiteCodeType siteCode)
        {
            UseCaseResponseType response = new UseCaseResponseType();

            response.PerformanceDataObject.EntityName = EntityNameEnum.eBayCompatibilitySearchNames;

            response.PerformanceDataObject.AddInput("Site", siteCode.ToString());
            response.PerformanceDataObject.AddInput("CategoryID", !string.IsNullOrWhiteSpace(_categoryID) ? _categoryID : "Not specified");
            response.PerformanceDataObject.AddInput("ForceRefresh", _forceRefresh.ToString());

            try
            {
                var CVTCategoryIDs = new List<string>();

                // Without a category from the caller, one leaf category is refreshed for each
                // compatible vehicle type the site supports.
                if(string.IsNullOrWhiteSpace(_categoryID))
                {
                    var compatibleVehicleTypes = DbManager.GetAllCompatibleVehicleTypesSupported(siteCode);
                    if (compatibleVehicleTypes == null || compatibleVehicleTypes.Length == 0)
                    {
                        response.AddInfoMessage(string.Concat("Site: ", siteCode, " does not support Compatibilities"));
                        return response;
                    }

                    foreach (var compatibleVehicleType in compatibleVehicleTypes)
                    {
                        // Entries equal to these two values get no category lookup.
                        if (compatibleVehicleType.Equals("DEFAULT_VALUE") || compatibleVehicleType.Equals("-1"))
                            continue;
                        
                        var tmpCategoryId = DbManager.GetLeafCategorySupportingCompatibleVehicleType(siteCode, compatibleVehicleType);
                        // A vehicle type with no supporting leaf category is skipped without a
                        // message.
                        if (string.IsNullOrWhiteSpace(tmpCategoryId))
                            continue;
                        CVTCategoryIDs.Add(tmpCategoryId);
                    }
                }
                else
                {
                    CVTCategoryIDs.Add(_categoryID);
                }

                // Each category's response is merged, so an error in one category does not stop
                // the rest; an exception does stop them, after the performance data is saved.
                foreach(var tmpCategoryId in CVTCategoryIDs)
                {
                    var tmpResponse = RefreshCompatibilitySearchNamesAndValues(siteCode, tmpCategoryId);
                    response.MergeResponse(tmpResponse);
                }
            }
            finally
            {
                DbManager.SavePerformanceData(response.PerformanceDataObject);
            }

            return response;
        }

        /// <summary>
        /// Refreshes one category in this order: check the category exists, find its vehicle type,
        /// pick a leaf under it, compare versions, then fetch and save names, values and versions.
        /// It stops at the first failed API call or failed names save.
        /// </summary>
        private UseCaseResponseType RefreshCompatibilitySearchNamesAndValues(SiteCodeType siteCode, string categoryID)
        {
            UseCaseResponseType response = new UseCaseResponseType();

            response.PerformanceDataObject.EntityName = EntityNameEnum.eBayCompatibilitySearchNames;

            response.PerformanceDataObject.AddInput("Site", siteCode.ToString());
            response.PerformanceDataObject.AddInput("CategoryID", !string.IsNullOrWhiteSpace(categoryID) ? categoryID : "Not specified");
            response.PerformanceDataObject.AddInput("ForceRefresh", _forceRefresh.ToString());

            try
            {
                DataTable tmpCategoriesTable = DbManager.GetCategoryDetailsForSite(siteCode, categoryID);
                if (tmpCategoriesTable == null || tmpCategoriesTable.Rows.Count == 0)
                {
                    response.AddErrorMessage(string.Concat("Invalid category: ", categoryID, " for Site: ", siteCode));
                    return response;
                }

                string compatibleVehicleType = null;
                string tmpCategoryId = categoryID;
                // Climbs from the category toward the root until a category's features carry a
                // CompatibleVehicleType. For example, a category with no type whose parent has
                // type X resolves to X. The climb stops at a category with no features row, no
                // parent, or itself as its own parent, which ends it at the root.
                while(string.IsNullOrWhiteSpace(compatibleVehicleType))
                {
                    MySqlResponseType mySqlResponse;
                    tmpCategoriesTable = DbManager.GetCategoryFeatures(out mySqlResponse, siteCode, tmpCategoryId);
                    response.MergeResponse(mySqlResponse);
                    if (tmpCategoriesTable == null || tmpCategoriesTable.Rows.Count == 0)
                    {
                        break;
                    }
                    compatibleVehicleType = tmpCategoriesTable.Rows[0].Field<string>("CompatibleVehicleType");
                    if (!string.IsNullOrWhiteSpace(compatibleVehicleType))
                        break;
                    var parentCategoryId = GetParentCategory(siteCode, tmpCategoryId);
                    if (string.IsNullOrWhiteSpace(parentCategoryId) || parentCategoryId.Equals(tmpCategoryId))
                        break;
                    tmpCategoryId = parentCategoryId;
                }

                if (string.IsNullOrWhiteSpace(compatibleVehicleType))
                {
                    response.AddErrorMessage(string.Concat("Category: ", categoryID, " for Site: ", siteCode, " is not enabled for Compatibilities"));
                    return response;
                }

                // The API calls below use a leaf found under the requested category, not under the
                // ancestor where the vehicle type was found.
                tmpCategoryId = GetAnyLeafCategory(siteCode, categoryID);

                // The API calls run under the default seller account's token; the first row is
                // read without a check, so at least one account row must exist.
                tmpCategoriesTable = DbManager.GetDefaultSellerAccount();
                var userId = tmpCategoriesTable.Rows[0]["UserID"] as string;
                var authToken = tmpCategoriesTable.Rows[0]["eBayAuthToken"] as string;
                var localApiManager = ApiManager.CreateInstanceWithAuthToken(authToken, userId);

                // This runs even when forcing a refresh, because it also sets the version fields
                // that are saved at the end of this method.
                var hasCompatibilityVersionChanged = HasCompatibilityVersionChanged(localApiManager, siteCode, tmpCategoryId, compatibleVehicleType);
                // Without force, an unchanged version ends the refresh here and returns the
                // response as built so far. A failed version call counts as unchanged.
                if(!_forceRefresh)
                {
                    if (!hasCompatibilityVersionChanged)
                        return response;
                }

                if (_progressMessageHandler != null)
                    _progressMessageHandler.ShowProgressMessage(new InfoMessageType("Reading compatibility names from eBay for site: " + siteCode.ToString() + " ("+ compatibleVehicleType + ")"));
                var myResponse = localApiManager.GetCompatibilitySearchNames(siteCode, tmpCategoryId);
                if (!myResponse.IsSuccessful())
                {
                    response.MergeResponse(myResponse);
                    return response;
                }
                var tmpResponse = (GetProductSearchNamesResponse)myResponse.ApiResponse;

                // Flattens the property groups into one row per property name, keeping eBay's
                // display name and display sequence.
                var listOfPropertyNames = new List<eBayCompatibilitySearchNamesDOType>();
                foreach (var properties in tmpResponse.properties)
                {
                    foreach (var property in properties.propertyName)
                    {
                        var tmpProperty = new eBayCompatibilitySearchNamesDOType();

                        tmpProperty.SiteID = siteCode;
                        tmpProperty.CompatibleVehicleType = compatibleVehicleType;
                        tmpProperty.Name = property.propertyName;
                        tmpProperty.DisplayName = property.propertyDisplayName;
                        tmpProperty.DisplaySequence = property.propertyNameMetadata.displaySequence;

                        listOfPropertyNames.Add(tmpProperty);
                    }
                }

                if (_progressMessageHandler != null)
                    _progressMessageHandler.ShowProgressMessage(new InfoMessageType("Saving compatibility names received from eBay for site: " + siteCode.ToString() + " (" + compatibleVehicleType + ")"));
                MySqlResponseType mySqlResponse1;
                var savePropertyNamesResult = DbManager.SaveeBayCompatibilitySearchNames(out mySqlResponse1,
                    siteCode, compatibleVehicleType, listOfPropertyNames);
                response.MergeResponse(mySqlResponse1);

                // Values are not fetched if the names could not be saved.
                if (!savePropertyNamesResult)
                    return response;

                // The names just saved are passed to the bulk call, so values are requested for
                // exactly these properties.
                string[] propertyNames = new string[listOfPropertyNames.Count];
                int count = 0;
                foreach (var propertyName in listOfPropertyNames)
                {
                    propertyNames[count++] = propertyName.Name;
                }

                if (_progressMessageHandler != null)
                    _progressMessageHandler.ShowProgressMessage(new InfoMessageType("Reading compatibility values from eBay for site: " + siteCode.ToString() + " (" + compatibleVehicleType + ")"));
                myResponse = localApiManager.GetCompatibilitySearchValuesBulk(siteCode, tmpCategoryId, propertyNames);
                if (!myResponse.IsSuccessful())
                {
                    response.MergeResponse(myResponse);
                    return response;
                }
                var valuesResponse = (GetCompatibilitySearchValuesBulkResponse)myResponse.ApiResponse;

                if (_progressMessageHandler != null)
                    _progressMessageHandler.ShowProgressMessage(new InfoMessageType("Processing compatibility values received from eBay for site: " + siteCode.ToString() + " (" + compatibleVehicleType + ")"));

                // Each entry is one path through the values tree, written as "name=value||" pairs.
                // ProcessPropery always extends the last entry, so one empty entry starts the list;
                // a top-level branch cuts the open entry back to its own pair.
                var listOfPropertyNamesAndValues = new List<string>();
                // A tree with no children leaves the list empty, and the empty list is still
                // passed to the save below.
                if(valuesResponse.propertyValuesTree.childPropertyNameValue != null)
                {
                    listOfPropertyNamesAndValues.Add(string.Empty);
                    foreach (var child in valuesResponse.propertyValuesTree.childPropertyNameValue)
                    {
                        ProcessPropery(child, listOfPropertyNamesAndValues);
                    }
                    // The last entry is the open path up to the final leaf's parent, not a vehicle
                    listOfPropertyNamesAndValues.RemoveAt(listOfPropertyNamesAndValues.Count - 1);
                }

                if (_progressMessageHandler != null)
                    _progressMessageHandler.ShowProgressMessage(new InfoMessageType("Saving compatibility values received from eBay for site: " + siteCode.ToString() + " (" + compatibleVehicleType + ")"));
                MySqlResponseType mySqlResponse2;
                DbManager.SaveeBayCompatibilitySearchValues(out mySqlResponse2, siteCode, compatibleVehicleType, listOfPropertyNamesAndValues);
                response.MergeResponse(mySqlResponse2);

                MySqlResponseType mySqlResponse3;
                // Versions are saved last, using the values the version check stored in
                // _namesVersionPerApi and _valuesVersionPerApi.
                DbManager.SaveeBayCompatibilitySearchDataVersion(out mySqlResponse3, siteCode, compatibleVehicleType,
                    _namesVersionPerApi, _valuesVersionPerApi);
                response.MergeResponse(mySqlResponse3);
            }
            catch (Exception ex)
            {
                // Exceptions are logged and rethrown unchanged; the finally block still saves the
                // performance data.
                LogManagerType.LogException(LogManager, ex);
                throw;
            }
            finally
            {
                DbManager.SavePerformanceData(response.PerformanceDataObject);
            }

            return response;
        }

        /// <summary>
        /// Asks eBay for the current names and values versions of the leaf category and compares
        /// them with those stored for the vehicle type. A failed API call returns false and leaves
        /// the version fields unchanged; otherwise the fields are updated before the comparison.
        /// </summary>
        private bool HasCompatibilityVersionChanged(eBayAPIManagerType localApiManager, SiteCodeType siteCode, string tmpCategoryId, string compatibleVehicleType)
        {
            MyProductMetadataResponseType myResponse = localApiManager.GetCompatibilitySearchDataVersion(siteCode, tmpCategoryId);

            if (!myResponse.IsSuccessful())
                return false;

            _namesVersionPerApi = ((GetProductSearchDataVersionResponse)myResponse.ApiResponse).namesDetails.version;
            _valuesVersionPerApi = ((GetProductSearchDataVersionResponse)myResponse.ApiResponse).valueDetails.version;

            var versions = DbManager.GetCompatibilitiesDataVersion(siteCode, compatibleVehicleType);

            //If never checked for version, do it now
            if (versions == null)
                return true;

            //if version has changed, get from server again
            if (!versions[0].Equals(_namesVersionPerApi))
                return true;

            if (!versions[1].Equals(_valuesVersionPerApi))
                return true;

            return false;
        }

        /// <summary>
        /// Returns the stored CategoryParentID, or null when the category is not found; the caller
        /// treats a parent equal to the category itself as the root.
        /// </summary>
        private string GetParentCategory(SiteCodeType eBaySiteId, string categoryID)
        {
            DataTable tmpCategoriesTable = DbManager.GetCategoryDetailsForSite(eBaySiteId, categoryID);
            if (tmpCategoriesTable == null || tmpCategoriesTable.Rows.Count == 0)
            {
                return null;
            }

            return tmpCategoriesTable.Rows[0].Field<string>("CategoryParentID");
        }

        /// <summary>
        /// Descends from the category by taking the first child row at each level until it reaches
        /// a category flagged LeafCategory, and returns that category. It returns null if a
        /// category is missing or a non-leaf has no children. A category that is already a leaf
        /// returns itself.
        /// </summary>
        private string GetAnyLeafCategory(SiteCodeType eBaySiteId, string categoryID)
        {
            string leafCategoryId = null;

            string tmpCategoryID = categoryID;
            do
            {
                DataTable tmpCategoriesTable = DbManager.GetCategoryDetailsForSite(eBaySiteId, tmpCategoryID);
                if (tmpCategoriesTable == null || tmpCategoriesTable.Rows.Count == 0)
                {
                    break;
                }
                // A null LeafCategory column counts as not a leaf.
                bool leafCategory = tmpCategoriesTable.Rows[0]["LeafCategory"] != DBNull.Value ? tmpCategoriesTable.Rows[0].Field<bool>("LeafCategory") : false;
                if (leafCategory)
                {
                    leafCategoryId = tmpCategoryID;
                    break;
                }
                MySqlResponseType mySqlResponse;
                tmpCategoriesTable = DbManager.GetAllChildrenCategoriesForSite(out mySqlResponse, eBaySiteId, tmpCategoryID);
                if (tmpCategoriesTable == null || tmpCategoriesTable.Rows.Count == 0)
                {
                    break;
                }
                tmpCategoryID = tmpCategoriesTable.Rows[0].Field<string>("CategoryID");
            } while (true);

            return leafCategoryId;
        }

        /// <summary>
        /// Walks the values tree depth-first, adding one node at a time. It cuts the open last
        /// entry back to just before any earlier pair with the same name, so a sibling replaces the
        /// previous sibling's subtree. Example: Make=A with Model=B, which has Year=1 and Year=2,
        /// gives "Make=A||Model=B||Year=1||", then "Make=A||Model=B||Year=2||", plus an open
        /// "Make=A||Model=B||" entry that the caller removes.
        /// </summary>
        private void ProcessPropery(PropertyNameValue pnv, List<string> listOfPropertyNamesAndValues)
        {
            // Only the StringValue form of the node's value is read.
            string str = pnv.propertyName + "=" + (pnv.value.Item as StringValue).value + "||";
            string parentStr = listOfPropertyNamesAndValues[listOfPropertyNamesAndValues.Count-1];
            int index = parentStr.IndexOf(pnv.propertyName + "=");
            if (index >= 0)
                parentStr = parentStr.Substring(0, index);

            parentStr += str;

            listOfPropertyNamesAndValues[listOfPropertyNamesAndValues.Count - 1] = parentStr;

            if (pnv.childPropertyNameValue == null || pnv.childPropertyNameValue.Length == 0)
            {
                // Cutting at the leaf's own name leaves the parent's path as the next open entry.
                index = parentStr.IndexOf(pnv.propertyName);
                listOfPropertyNamesAndValues.Add(parentStr.Substring(0, index));
            }
            else
            {
                foreach(var pnvChild in pnv.childPropertyNameValue)
                {
                    ProcessPropery(pnvChild, listOfPropertyNamesAndValues);
                }
            }
        }
    }
}
