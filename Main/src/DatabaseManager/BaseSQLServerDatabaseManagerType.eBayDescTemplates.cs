/*
 * Reads and saves a site's eBayDescTemplates rows. GetAllDescTemplatesSummary builds a display
 * list across all sites joined to group names, and GetAllDescTemplates returns one site's rows.
 * SaveeBayDescTemplates follows the same load, mark, update and save sequence as the theme group
 * save. It keys the site's rows on SiteId and Id and passes each template in the response through
 * UpdateDescTemplateData. It then removes the helper column before SaveChanges. A template appears
 * in the summary only when its group row exists for the same site.
 */
using System;
using System.Data;
using System.Data.Common;

namespace Main.DatabaseManager
{
    public abstract partial class BaseSQLServerDatabaseManagerType
    {

        /// <summary>
        /// Gets all description templates form the DB
        /// </summary>
        /// <returns></returns>
        public DataTable GetAllDescTemplatesSummary()
        {
            // Each row's ID joins SiteID and template ID with a colon, and its Name shows site,
            // group and template. For example, site US, template ID 5, group Basic and name Blue
            // give ID 'US:5' and Name '[US] Basic -> Blue'. The inner join drops templates with no
            // matching group row. ORDER BY Name sorts on the composed text, so rows fall in order
            // of site first. With SQL Server's default handling of +, a NULL part makes the whole
            // value NULL.
            string sql = "SELECT (dt.SiteID + ':' + dt.ID) AS ID, ('[' + dt.SiteID + '] ' + dg.GroupName + ' -> ' + dt.Name) AS Name " +
                            "FROM eBayDescTemplates dt " +
                            "INNER JOIN eBayDescTemplateGroups dg ON dg.SiteID = dt.SiteID AND dg.GroupID = dt.GroupID " +
                            "ORDER BY Name";
            return this.ExecuteSelectSQL(sql);
        }

        /// <summary>
        /// Gets all the available description templates for a site
        /// </summary>
        /// <param name="siteCode"></param>
        /// <returns></returns>
        public DataTable GetAllDescTemplates(eBayAPIManager.ebaySvc.SiteCodeType siteCode, System.Data.Common.DbConnection dbConnection = null, System.Data.Common.DbTransaction dbTransaction = null)
        {            
            // Rows come back sorted by template name; an empty table means no templates are stored
            // for that site.
            string sql = "SELECT * FROM " + TableNamesEnum.eBayDescTemplates + " WHERE SiteID = @p1 ORDER BY Name";
            DbParameter[] dbParaemeters = GetDbParameters(1);
            dbParaemeters[0].Value = siteCode.ToString();
            return this.ExecuteSelectSQL(sql, dbParaemeters, dbConnection, dbTransaction);
        }

        /// <summary>
        /// Saves the eBay Description Template data
        /// </summary>
        /// <param name="siteCode"></param>
        /// <param name="getDescriptionTemplatesResponse"></param>
        /// <returns></returns>
        public bool SaveeBayDescTemplates(out MySqlResponseType mySqlResponse, eBayAPIManager.ebaySvc.SiteCodeType siteCode, eBayAPIManager.ebaySvc.GetDescriptionTemplatesResponseType getDescriptionTemplatesResponse, System.Data.Common.DbConnection dbConnection = null, System.Data.Common.DbTransaction dbTransaction = null)
        {
            // Set before the try so the out parameter is always assigned; the finally block times
            // the whole call, including a failed one.
            mySqlResponse = new MySqlResponseType();
            mySqlResponse.PerformanceDataObject.EntityName = Common.DataObject.EntityNameEnum.SaveeBayDescTemplates;
            mySqlResponse.PerformanceDataObject.AddInput("Site", siteCode.ToString());
            DateTime timePoint1 = DateTime.UtcNow;

            try
            {

                // Get existing data 
                string sql = "SELECT * FROM " + TableNamesEnum.eBayDescTemplates + " WHERE SiteID = @p1";
                DbParameter[] dbParaemeters = GetDbParameters(1);
                dbParaemeters[0].Value = siteCode.ToString();

                DataTable dtDescTemplates = this.ExecuteSelectSQL(sql, dbParaemeters, dbConnection, dbTransaction);

                // Add primary keys
                dtDescTemplates.PrimaryKey = new DataColumn[] { dtDescTemplates.Columns["SiteId"], dtDescTemplates.Columns["Id"] };

                // Rows are marked present only by UpdateDescTemplateData, so the column has to be
                // added before the loop.
                DataColumn isDeletedColumn = AddDeletedColumnToTable(dtDescTemplates);

                // Update the data
                foreach (eBayAPIManager.ebaySvc.DescriptionTemplateType descriptionTemplate in getDescriptionTemplatesResponse.DescriptionTemplate)
                {
                    // A null DescriptionTemplate array throws at the loop, so the method ends in
                    // the catch and returns false without saving.
                    UpdateDescTemplateData(siteCode, dtDescTemplates, descriptionTemplate);
                }
                RemoveDeletedColumnFromTable(dtDescTemplates, isDeletedColumn);

                // Save the data back to the database
                return SaveChanges(dtDescTemplates, TableNamesEnum.eBayDescTemplates.ToString(), dbConnection, dbTransaction);

            }
            catch (Exception ex)
            {
                // Failures in loading, keying or saving all land here. If HandleException returns,
                // false is the result.
                this.HandleException(ex);
            }
            finally
            {
                mySqlResponse.PerformanceDataObject.TotalExecutionTimeInMS = (DateTime.UtcNow - timePoint1).TotalMilliseconds;
            }


            return false;
        }

        /// <summary>
        /// Updated existing desc template group data or add a new one
        /// </summary>
        /// <param name="siteCode"></param>
        /// <param name="dtDescTemplates"></param>
        /// <param name="descriptionTemplate"></param>
        private void UpdateDescTemplateData(eBayAPIManager.ebaySvc.SiteCodeType siteCode, DataTable dtDescTemplates, eBayAPIManager.ebaySvc.DescriptionTemplateType descriptionTemplate)
        {


            // Matches on SiteId and Id, both quoted; for example, site US and template 5 give
            // SiteId = 'US' AND Id = '5'. With the primary key set, at most one row is found.
            DataRow[] descriptionTemplateRow = dtDescTemplates.Select(string.Format("SiteId = '{0}' AND Id = '{1}'", siteCode.ToString(), descriptionTemplate.ID));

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

            // IsDeleted = false keeps the row from counting as removed. AcceptChanges then makes
            // an existing row Unchanged, so only the field writes below can turn it into an
            // update.
            drDescriptionTemplate["IsDeleted"] = false;
            if (!newRow)
            {
                drDescriptionTemplate.AcceptChanges();
            }


            SetFieldValue(drDescriptionTemplate, "SiteId", siteCode.ToString());
            SetFieldValue(drDescriptionTemplate, "Id", descriptionTemplate.ID);
            SetFieldValue(drDescriptionTemplate, "GroupId", descriptionTemplate.GroupID);            
            SetFieldValue(drDescriptionTemplate, "ImageURL", descriptionTemplate.ImageURL);            
            SetFieldValue(drDescriptionTemplate, "Name", descriptionTemplate.Name);            
            SetFieldValue(drDescriptionTemplate, "TemplateXML", descriptionTemplate.TemplateXML);            
            // Type is stored as the enum's name text rather than its numeric value.
            SetFieldValue(drDescriptionTemplate, "Type", descriptionTemplate.Type.ToString());


            if (newRow)
            {
                // The new row is attached only after its key columns are filled, so the primary
                // key constraint checks complete values.
                dtDescTemplates.Rows.Add(drDescriptionTemplate);
            }                            
        }
    }
}
