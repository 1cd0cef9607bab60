/*
 * Reads and saves a site's eBayDetails and eBayListingDurations rows and shapes detail rows into
 * lists. GeteBayDetailsForSite is the shared reader, filtering by site and optionally by detail
 * type. GetAvailableShipToLocations, GetExcludeShippingLocationDetails, GetListOfCountries and
 * SaveeBayDetails all go through it. SaveeBayDetails and SaveListingDurations load the site's
 * rows, add the IsDeleted helper column, update or add a row per incoming value, remove the column
 * and call SaveChanges. Both return a response object rather than the save result.
 * GetExcludeShippingLocationDetails turns flat location-to-region rows into a tree of
 * ExcludeShipToLocationDO nodes.
 */
using Main.DataObject;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Threading.Tasks;

namespace Main.DatabaseManager
{
    public abstract partial class BaseSQLServerDatabaseManagerType
    {        

        /// <summary>
        /// Gets all the available eBay Details for a site
        /// </summary>
        /// <param name="siteCode"></param>
        /// <returns></returns>
        public DataTable GeteBayDetailsForSite(out MySqlResponseType mySqlResponse, eBayAPIManager.ebaySvc.SiteCodeType siteCode, eBayDetailsDetailTypeEnum? eBayDetailsDetailType = null, System.Data.Common.DbConnection dbConnection = null, System.Data.Common.DbTransaction dbTransaction = null)
        {
            // Assigned first so callers always get a response. Only the elapsed time is recorded
            // on it, because the catch below does not add the exception message.
            mySqlResponse = new MySqlResponseType();
            mySqlResponse.PerformanceDataObject.EntityName = Common.DataObject.EntityNameEnum.GeteBayDetailsForSite;
            mySqlResponse.PerformanceDataObject.AddInput("Site", siteCode.ToString());
            DateTime timePoint1 = DateTime.UtcNow;

            try
            {
                string sql = "SELECT * FROM " + TableNamesEnum.eBayDetails + " WHERE SiteID = @p1";
                
                DbParameter[] dbParaemeters = null;
                // With a detail type, the query gains a second parameter: site US and
                // CountryDetails give WHERE SiteID = @p1 AND DetailType = @p2, with @p1 'US' and
                // @p2 'CountryDetails'. Without a detail type, only @p1 is bound and rows of every
                // type are returned.
                if (eBayDetailsDetailType.HasValue)
                {
                    sql += " AND DetailType = @p2";
                    dbParaemeters = GetDbParameters(2);
                    dbParaemeters[0].Value = siteCode.ToString();
                    dbParaemeters[1].Value = eBayDetailsDetailType.Value.ToString();
                }
                else
                {
                    dbParaemeters = GetDbParameters(1);
                    dbParaemeters[0].Value = siteCode.ToString();                
                }

                // ORDER BY is appended after the optional filter, so the clauses stay in valid
                // order either way.
                sql += " ORDER BY Description";

                DataTable dtSellerList = this.ExecuteSelectSQL(sql, dbParaemeters, dbConnection, dbTransaction);
                return dtSellerList;
            }
            catch (Exception ex)
            {
                // If HandleException returns, the method returns null below. Callers that read
                // Rows directly depend on the load having succeeded.
                this.HandleException(ex);
            }
            finally
            {
                mySqlResponse.PerformanceDataObject.TotalExecutionTimeInMS = (DateTime.UtcNow - timePoint1).TotalMilliseconds;
            }

            return null;
        }

        /// <summary>
        /// Saves the eBay Details data
        /// </summary>
        /// <param name="siteCode"></param>
        /// <param name="listOfeBayDetailsDataObjects"></param>
        /// <returns></returns>
        public MySqlResponseType SaveeBayDetails(eBayAPIManager.ebaySvc.SiteCodeType siteCode, List<eBayDetailsDOType> listOfeBayDetailsDataObjects, System.Data.Common.DbConnection dbConnection = null, System.Data.Common.DbTransaction dbTransaction = null)
        {

            // Rebuilds all eBay Details rows of one site from the given list. The read loads every
            // detail type, so stored rows of a type absent from the list are treated like rows
            // missing from the list. The SaveChanges result is not returned. The response carries
            // the timing, the merged read response and any caught exception.
            MySqlResponseType response = new MySqlResponseType();
            response.PerformanceDataObject.EntityName = Common.DataObject.EntityNameEnum.SaveeBayDetails;
            response.PerformanceDataObject.AddInput("Site", siteCode.ToString());

            DateTime timePoint1 = DateTime.UtcNow;

            try
            {

                // Get existing data 
                MySqlResponseType mySqlResponse;
                // The read's timing and any recorded errors are merged into this method's
                // response. If the read failed and returned null, the primary key assignment below
                // throws and the catch records it.
                DataTable dtDescTemplates = this.GeteBayDetailsForSite(out mySqlResponse, siteCode, null, dbConnection, dbTransaction);
                response.MergeResponse(mySqlResponse);

                // Add primary keys
                dtDescTemplates.PrimaryKey = new DataColumn[] { dtDescTemplates.Columns["SiteID"], dtDescTemplates.Columns["DetailType"], dtDescTemplates.Columns["DetailID"] };

                // Rows are keyed on SiteID, DetailType and DetailID, so each list item below
                // matches at most one stored row.
                DataColumn isDeletedColumn = AddDeletedColumnToTable(dtDescTemplates);

                // Update the data
                foreach (var item in listOfeBayDetailsDataObjects)
                {

                    // Filter example: site US, type CountryDetails and ID FR give SiteID = 'US'
                    // AND DetailType = 'CountryDetails' AND DetailID = 'FR'.
                    DataRow[] descriptionTemplateRow = dtDescTemplates.Select(string.Format("SiteID = '{0}' AND DetailType = '{1}' AND DetailID = '{2}'", siteCode.ToString(), item.DetailType, item.DetailID));

                    DataRow drDescriptionTemplate;
                    bool newRow = false;
                    if (descriptionTemplateRow.Length > 0)
                    {
                        drDescriptionTemplate = descriptionTemplateRow[0];
                    }
                    else
                    {
                        drDescriptionTemplate = dtDescTemplates.NewRow();
                        newRow = true;
                    }
                    // After the flag is cleared, AcceptChanges on an existing row leaves it
                    // Unchanged, so only a changed field written below can leave it Modified.
                    drDescriptionTemplate["IsDeleted"] = false;
                    if (!newRow)
                    {
                        drDescriptionTemplate.AcceptChanges();
                    }

                    SetFieldValue(drDescriptionTemplate, "SiteID", siteCode.ToString());
                    SetFieldValue(drDescriptionTemplate, "DetailType", item.DetailType);
                    SetFieldValue(drDescriptionTemplate, "DetailID", item.DetailID);
                    SetFieldValue(drDescriptionTemplate, "Description", item.Description);
                    SetFieldValue(drDescriptionTemplate, "ExtraInfo", item.ExtraInfo);
                    SetFieldValue(drDescriptionTemplate, "Version", item.Version);
                    // Every column, the key ones included, is written for new and existing rows
                    // alike. Existing key values stay the same because the row was matched on
                    // them.
                    SetFieldValue(drDescriptionTemplate, "UpdateTime", item.UpdateTime);


                    if (newRow)
                    {
                        // Attached only after all fields are filled, so the three-column key is
                        // complete when the constraint is checked.
                        dtDescTemplates.Rows.Add(drDescriptionTemplate);
                    }
                }
                RemoveDeletedColumnFromTable(dtDescTemplates, isDeletedColumn);


                // Save the data back to the database
                this.SaveChanges(dtDescTemplates, TableNamesEnum.eBayDetails.ToString(), dbConnection, dbTransaction);


            }
            catch (Exception ex)
            {
                // The exception is stored on the response before HandleException runs, so the
                // caller can see it if HandleException returns.
                response.AddExceptionMessage(ex);
                this.HandleException(ex);
            }
            finally
            {
                response.PerformanceDataObject.TotalExecutionTimeInMS = (DateTime.UtcNow - timePoint1).TotalMilliseconds;
            }

            // Returned on success and failure alike; the caller has to inspect it for recorded
            // exceptions.
            return response;
        }

        /// <summary>
        /// Gets all avaliable ebay detail for ship to locations
        /// </summary>
        /// <param name="siteCode"></param>
        /// <returns></returns>
        public DataTable GetAvailableShipToLocations(eBayAPIManager.ebaySvc.SiteCodeType siteCode)
        {
            MySqlResponseType mySqlResponse;
            // Only ShippingLocationDetails rows are returned, sorted by Description. The read's
            // response is discarded, and the table is null if the read failed.
            DataTable dtDetails = this.GeteBayDetailsForSite(out mySqlResponse, siteCode, eBayDetailsDetailTypeEnum.ShippingLocationDetails);
            return dtDetails;
        }

        /// <summary>
        /// List of excluded locations
        /// </summary>
        /// <param name="siteCode"></param>
        /// <returns></returns>
        public List<ExcludeShipToLocationDO> GetExcludeShippingLocationDetails(eBayAPIManager.ebaySvc.SiteCodeType siteCode)
        {
            MySqlResponseType mySqlResponse;
            // Each ExcludeShippingLocationDetails row carries a location and its region packed in
            // ExtraInfo, with the display name in Description.
            DataTable dtDetails = this.GeteBayDetailsForSite(out mySqlResponse, siteCode, eBayDetailsDetailTypeEnum.ExcludeShippingLocationDetails);

            // Both dictionaries are keyed by location ID: the first maps it to a region ID, the
            // second to the row's Description.
            Dictionary<string, string> locationsAndRegions = new Dictionary<string, string>();
            Dictionary<string, string> locationsAndNames = new Dictionary<string, string>();
            
            foreach (DataRow row in dtDetails.Rows)
            {
                string extraInfo = row["ExtraInfo"] as string;

                // ExtraInfo is split on ';|;', and the text after the first '=' in each of the
                // first two parts is taken; for example, 'a=FR;|;b=EU' yields location FR and
                // region EU. A part with no '=' is taken whole, since IndexOf gives -1 and
                // Substring(0) returns everything. Fewer than two parts, or a null ExtraInfo,
                // throws here outside any try.
                string[] extraInfoArray = extraInfo.Split(new string[] { ";|;" }, StringSplitOptions.RemoveEmptyEntries);

                string locationName = row["Description"] as string;
                string location = extraInfoArray[0].Substring(extraInfoArray[0].IndexOf("=") + 1);
                string region = extraInfoArray[1].Substring(extraInfoArray[1].IndexOf("=") + 1);

                try
                {
                    // The first row for a location wins. Later rows with the same location are
                    // skipped, so that location's region and name come from the first row.
                    if (!locationsAndRegions.ContainsKey(location))
                    {
                        locationsAndRegions.Add(location, region);
                        locationsAndNames.Add(location, locationName);
                    }

                }
                catch (Exception)
                {
                    Console.WriteLine("Duplicate Location: " + location + ", RegionId: " + region + ". Already in Region: " + locationsAndRegions[location]);
                }
                
            }
            
            // Create a dictionary with all the unqiue regions
            Dictionary<string, ExcludeShipToLocationDO> dictLocations = new Dictionary<string, ExcludeShipToLocationDO>();
            // dictLocations holds one node per ID whether that ID appears as a location, a region
            // or both, so a region that is also a location becomes a single node with both a
            // parent and children. returnList keeps only the nodes that end up without a parent.
            List<ExcludeShipToLocationDO> returnList = new List<ExcludeShipToLocationDO>();

            foreach (var item in locationsAndRegions.Keys)
            {
                // Each location key yields one region node and one location node, linked as parent
                // and child.
                string regionId = locationsAndRegions[item];

                ExcludeShipToLocationDO regionExcludeShipToLocationDO;

                // Create region
                if (dictLocations.ContainsKey(regionId))
                {
                    regionExcludeShipToLocationDO = dictLocations[regionId];
                }
                else
                {
                    regionExcludeShipToLocationDO = new ExcludeShipToLocationDO();
                    regionExcludeShipToLocationDO.Id = regionId;
                    // A region takes its display name from the location rows when its ID is also a
                    // location; otherwise its ID doubles as the name.
                    if (locationsAndNames.ContainsKey(regionId))
                    {
                        regionExcludeShipToLocationDO.Name = locationsAndNames[regionId];
                    }
                    else
                    {
                        regionExcludeShipToLocationDO.Name = regionId;
                    }                    
                    dictLocations.Add(regionId, regionExcludeShipToLocationDO);
                }

                // Create location
                ExcludeShipToLocationDO locationExcludeShipToLocationDO;
                // The location node may already exist if an earlier location named this ID as its
                // region.
                if (dictLocations.ContainsKey(item))
                {
                    locationExcludeShipToLocationDO = dictLocations[item];
                }
                else
                {
                    locationExcludeShipToLocationDO = new ExcludeShipToLocationDO();
                    locationExcludeShipToLocationDO.Id = item;
                    if (locationsAndNames.ContainsKey(item))
                    {
                        locationExcludeShipToLocationDO.Name = locationsAndNames[item];
                    }
                    else
                    {
                        locationExcludeShipToLocationDO.Name = item;
                    }                    
                    dictLocations.Add(item, locationExcludeShipToLocationDO);
                }


                // Linking here gives a parent to a node that was created earlier as a root region,
                // once its own location key is processed.
                locationExcludeShipToLocationDO.ParentId = regionExcludeShipToLocationDO.Id;
                regionExcludeShipToLocationDO.Children.Add(locationExcludeShipToLocationDO);

                // A region is added as a root only while it has no parent, and the location is
                // then removed in case it was added as a root earlier. Example: with FR in region
                // EU and EU in region W, processing FR first adds EU as a root. Processing EU then
                // adds W and removes EU, leaving W > EU > FR. The other key order gives the same
                // tree.
                if (!returnList.Contains(regionExcludeShipToLocationDO) && string.IsNullOrWhiteSpace(regionExcludeShipToLocationDO.ParentId))
                {
                    returnList.Add(regionExcludeShipToLocationDO);

                }

                returnList.Remove(locationExcludeShipToLocationDO);
            }
                           
            return returnList;
        }

        /// <summary>
        /// Gets all countries from the eBay details DB table
        /// </summary>
        /// <param name="siteCode"></param>
        /// <returns></returns>
        public List<NameValueDOType> GetListOfCountries(eBayAPIManager.ebaySvc.SiteCodeType siteCode)
        {
            List<NameValueDOType> returnList = new List<NameValueDOType>();
            MySqlResponseType mySqlResponse;
            // Each CountryDetails row becomes one pair, with Description as Name and ExtraInfo as
            // Value, in the read's Description order.
            DataTable dtDetails = this.GeteBayDetailsForSite(out mySqlResponse, siteCode, eBayDetailsDetailTypeEnum.CountryDetails);

            foreach (DataRow row in dtDetails.Rows)
            {
                // The direct casts throw InvalidCastException if either column holds DBNull, and a
                // failed read leaves dtDetails null.
                string name = (string)row["Description"];
                string value = (string)row["ExtraInfo"];

                NameValueDOType nameValue = new NameValueDOType();
                nameValue.Name = name;
                nameValue.Value = value;

                returnList.Add(nameValue);
            }

            return returnList;
        }

        /// <summary>
        /// Save the listing duration data
        /// </summary>
        /// <returns></returns>
        public async Task<MySqlResponseType> SaveListingDurationsAsync(eBayAPIManager.ebaySvc.SiteCodeType siteCode, eBayAPIManager.ebaySvc.GetCategoryFeaturesResponseType apiResponse, System.Data.Common.DbConnection dbConnection = null, System.Data.Common.DbTransaction dbTransaction = null)
        {
            // Runs SaveListingDurations on a task started by Task.Factory.StartNew, which
            // schedules on the current task scheduler. The awaited value is that method's
            // response, unchanged.
            var returnResponse = await Task.Factory.StartNew(() => 
                {
                    return this.SaveListingDurations(siteCode, apiResponse, dbConnection, dbTransaction);
                }
            );

            return returnResponse;            
        }



        /// <summary>
        /// Save the listing duration data
        /// </summary>
        /// <returns></returns>
        public MySqlResponseType SaveListingDurations(eBayAPIManager.ebaySvc.SiteCodeType siteCode, eBayAPIManager.ebaySvc.GetCategoryFeaturesResponseType apiResponse, System.Data.Common.DbConnection dbConnection = null, System.Data.Common.DbTransaction dbTransaction = null)
        {
            MySqlResponseType response = new MySqlResponseType();
            response.PerformanceDataObject.EntityName = Common.DataObject.EntityNameEnum.SaveListingDurations;
            response.PerformanceDataObject.AddInput("Site", siteCode.ToString());
            // Records on the performance data that the durations come from an API response.
            response.PerformanceDataObject.AddInput("UsingApiResponse", "Yes");
            
            DateTime timePoint1 = DateTime.UtcNow;

            try
            {                

                // Get existing data 
                string sql = "SELECT * FROM " + TableNamesEnum.eBayListingDurations + " WHERE SiteID = @p1";
                DbParameter[] dbParaemeters = GetDbParameters(1);
                dbParaemeters[0].Value = siteCode.ToString();

                DataTable dtListingDurations = this.ExecuteSelectSQL(sql, dbParaemeters, dbConnection, dbTransaction);


                // Add primary keys
                dtListingDurations.PrimaryKey = new DataColumn[] { dtListingDurations.Columns["SiteID"], dtListingDurations.Columns["DurationSetID"], dtListingDurations.Columns["Duration"] };

                // Rows are keyed on SiteID, DurationSetID and Duration, so every column
                // UpdateListingDurationData writes is part of the key.
                DataColumn isDeletedColumn = AddDeletedColumnToTable(dtListingDurations);


                // A missing FeatureDefinitions, ListingDurations or ListingDuration skips the
                // loop, leaving every stored row unmarked before the save. A null Duration array
                // on a definition throws into the catch.
                if (apiResponse.FeatureDefinitions != null && apiResponse.FeatureDefinitions.ListingDurations != null && apiResponse.FeatureDefinitions.ListingDurations.ListingDuration != null)
                {
                    foreach (eBayAPIManager.ebaySvc.ListingDurationDefinitionType item in apiResponse.FeatureDefinitions.ListingDurations.ListingDuration)
                    {
                        foreach (string duration in item.Duration)
                        {
                            // Each pair of duration set ID and duration string becomes one row;
                            // for example, set 3 with two durations yields two rows under
                            // DurationSetID 3.
                            UpdateListingDurationData(siteCode, dtListingDurations, item.durationSetID, duration);
                        }
                    }
                }

                RemoveDeletedColumnFromTable(dtListingDurations, isDeletedColumn);


                // Save the data back to the database                
                this.SaveChanges(dtListingDurations, TableNamesEnum.eBayListingDurations.ToString(), dbConnection, dbTransaction);


            }
            catch (Exception ex)
            {
                // The error is recorded on the response. The SaveChanges result is not passed back
                // on either path.
                response.AddExceptionMessage(ex);
                this.HandleException(ex);
            }
            finally
            {
                response.PerformanceDataObject.TotalExecutionTimeInMS = (DateTime.UtcNow - timePoint1).TotalMilliseconds;
            }


            return response;
        }

        private void UpdateListingDurationData(eBayAPIManager.ebaySvc.SiteCodeType siteCode, DataTable dtListingDurations, int durationSetID, string duration)
        {


            // DurationSetID is compared unquoted as a number while the other two values are
            // quoted, as in SiteID = 'US' AND DurationSetID = 3 AND Duration = 'X'.
            DataRow[] descriptionTemplateRow = dtListingDurations.Select(string.Format("SiteID = '{0}' AND DurationSetID = {1} AND Duration = '{2}'", siteCode.ToString(), durationSetID, duration));

            DataRow drDescriptionTemplate;
            bool newRow = false;
            if (descriptionTemplateRow.Length > 0)
            {
                drDescriptionTemplate = descriptionTemplateRow[0];
            }
            else
            {
                drDescriptionTemplate = dtListingDurations.NewRow();
                newRow = true;
            }

            // All three fields written below are the key the row was matched on, so an existing
            // row gets no new values. Only pairs missing from the table add rows.
            drDescriptionTemplate["IsDeleted"] = false;
            if (!newRow)
            {
                drDescriptionTemplate.AcceptChanges();
            }


            SetFieldValue(drDescriptionTemplate, "SiteID", siteCode.ToString());
            SetFieldValue(drDescriptionTemplate, "DurationSetID", durationSetID);
            SetFieldValue(drDescriptionTemplate, "Duration", duration);


            if (newRow)
            {
                dtListingDurations.Rows.Add(drDescriptionTemplate);
            }

        }

        public DataTable GetListingDurations(eBayAPIManager.ebaySvc.SiteCodeType _siteCode, int durationSetID, System.Data.Common.DbConnection dbConnection = null, System.Data.Common.DbTransaction dbTransaction = null)
        {
            // Returns the durations of one set on one site, in no defined order because the query
            // has no ORDER BY.
            string sql = "SELECT * FROM " + TableNamesEnum.eBayListingDurations + " WHERE SiteID = @p1 AND DurationSetID = @p2";
            DbParameter[] dbParaemeters = GetDbParameters(2);
            dbParaemeters[0].Value = _siteCode.ToString();
            dbParaemeters[1].Value = durationSetID;
            return this.ExecuteSelectSQL(sql, dbParaemeters, dbConnection, dbTransaction);
        }


    }
}
