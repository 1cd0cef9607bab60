/*
 * Merges the theme groups from an eBay description-templates response into one site's
 * eBayDescTemplateGroups rows and writes the changes back. SaveeBayDescTemplateGroups loads the
 * site's stored rows and keys them on SiteId and GroupId. It adds the IsDeleted helper column and
 * hands each theme group to UpdateDescTemplateGroupData, which updates or adds a row. It then
 * removes the helper column and calls SaveChanges. Stored rows whose group is absent from the
 * response are never touched, so they keep whatever IsDeleted value AddDeletedColumnToTable gave
 * them.
 */
using Main.DataObject;
using System;
using System.Data;
using System.Data.Common;
using System.IO.Compression;
using System.Linq;

namespace Main.DatabaseManager
{
    public abstract partial class BaseSQLServerDatabaseManagerType
    {
        /// <summary>
        /// Save the eBay Theme Groups
        /// </summary>
        /// <returns></returns>
        public bool SaveeBayDescTemplateGroups(out MySqlResponseType mySqlResponse, eBayAPIManager.ebaySvc.SiteCodeType siteCode, eBayAPIManager.ebaySvc.GetDescriptionTemplatesResponseType getDescriptionTemplatesResponse, System.Data.Common.DbConnection dbConnection = null, System.Data.Common.DbTransaction dbTransaction = null)
        {
            // The response is created before the try so the out parameter is assigned on every
            // path. The finally block records the elapsed milliseconds whether the save succeeds
            // or throws.
            mySqlResponse = new MySqlResponseType();
            mySqlResponse.PerformanceDataObject.EntityName = Common.DataObject.EntityNameEnum.SaveeBayDescTemplateGroups;
            mySqlResponse.PerformanceDataObject.AddInput("Site", siteCode.ToString());
            DateTime timePoint1 = DateTime.UtcNow;

            try
            {

                // Get existing data 
                string sql = "SELECT * FROM " + TableNamesEnum.eBayDescTemplateGroups + " WHERE SiteID = @p1";
                DbParameter[] dbParaemeters = GetDbParameters(1);
                dbParaemeters[0].Value = siteCode.ToString();

                DataTable dtDescTemplateGroups = this.ExecuteSelectSQL(sql, dbParaemeters, dbConnection, dbTransaction);

                // Add primary keys
                dtDescTemplateGroups.PrimaryKey = new DataColumn[] { dtDescTemplateGroups.Columns["SiteId"], dtDescTemplateGroups.Columns["GroupId"] };

                // The helper column must exist before any row is matched, because
                // UpdateDescTemplateGroupData writes IsDeleted on every row it touches.
                DataColumn isDeletedColumn = AddDeletedColumnToTable(dtDescTemplateGroups);

                // Update the data
                if (getDescriptionTemplatesResponse.ThemeGroup != null)
                {
                    // A null ThemeGroup array skips this loop, so no stored row is marked as
                    // present before the save.
                    foreach (eBayAPIManager.ebaySvc.ThemeGroupType themeGroup in getDescriptionTemplatesResponse.ThemeGroup)
                    {
                        UpdateDescTemplateGroupData(siteCode, dtDescTemplateGroups, themeGroup);
                    }
                }
                RemoveDeletedColumnFromTable(dtDescTemplateGroups, isDeletedColumn);

                // Save the data back to the database
                return SaveChanges(dtDescTemplateGroups, TableNamesEnum.eBayDescTemplateGroups.ToString(), dbConnection, dbTransaction);

            }
            catch (Exception ex)
            {
                // A failed load, key assignment or save all end here. If HandleException returns,
                // the method returns false below.
                this.HandleException(ex);
            }
            finally
            {
                mySqlResponse.PerformanceDataObject.TotalExecutionTimeInMS = (DateTime.UtcNow - timePoint1).TotalMilliseconds;
            }


            return false;
        }

        /// <summary>
        /// Updated existing theme group data or add a new one
        /// </summary>
        /// <param name="siteCode"></param>
        /// <param name="dtDescTemplateGroups"></param>
        /// <param name="themeGroup"></param>
        private void UpdateDescTemplateGroupData(eBayAPIManager.ebaySvc.SiteCodeType siteCode, DataTable dtDescTemplateGroups, eBayAPIManager.ebaySvc.ThemeGroupType themeGroup)
        {

            // Looks up the stored row by site and group, with both values quoted in the filter;
            // for example, site US and group 7 give SiteId = 'US' AND GroupId = '7'. With the
            // primary key set on these columns, at most one row matches.
            DataRow[] descriptionTemplateRow = dtDescTemplateGroups.Select(string.Format("SiteId = '{0}' AND GroupId = '{1}'", siteCode.ToString(), themeGroup.GroupID));

            DataRow drThemeGroup;
            bool newRow = false;
            if (descriptionTemplateRow.Length > 0)
            {
                drThemeGroup = descriptionTemplateRow[0];
            }
            else
            {
                drThemeGroup = dtDescTemplateGroups.NewRow();
                newRow = true;
            }

            // Clearing IsDeleted marks the row as still present. AcceptChanges then resets an
            // existing row to Unchanged, so the flag alone does not make it an update and only the
            // SetFieldValue writes below decide that. A new row is still detached and is skipped.
            drThemeGroup["IsDeleted"] = false;
            if (!newRow)
            {
                drThemeGroup.AcceptChanges();
            }

            SetFieldValue(drThemeGroup, "SiteId", siteCode.ToString());
            SetFieldValue(drThemeGroup, "GroupId", themeGroup.GroupID);
            SetFieldValue(drThemeGroup, "GroupName", themeGroup.GroupName);


            if (newRow)
            {
                // New rows are attached only after every field, including the key columns, is set,
                // so the primary key check sees finished values.
                dtDescTemplateGroups.Rows.Add(drThemeGroup);
            }

        }
    }
}
