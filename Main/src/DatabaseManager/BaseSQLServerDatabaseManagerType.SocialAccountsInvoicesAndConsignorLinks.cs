/*
 * Data-access helpers on the SQL Server database manager that build folder paths, manage folder
 * membership, record social posts and account credentials, save invoice templates and tags, and
 * keep consignor IDs in step across transactions, listings and products. Most methods build a SQL
 * string around a table name from TableNamesEnum, bind values through GetDbParameters, and run it
 * with ExecuteSelectSQL, ExecuteSQL or ExecuteCountSQL, or edit a DataTable and persist it with
 * SaveChanges. Upserts share one pattern: select by key, reuse the first row or add a new one, set
 * fields, then save. Methods that take a DbConnection and DbTransaction pass them on to every call
 * they make, so a caller can group the work. The consignor queries copy IDs in several directions,
 * so the order a caller runs them in decides which value ends up stored.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Common;
using eBayAPIManager;
using Main.DataObject;
using System.Linq;
using Tweetinvi.Models;

namespace Main.DatabaseManager
{
    public abstract partial class BaseSQLServerDatabaseManagerType
    {
        /// <summary>
        /// Returns a map from each requested folder ID to its full title path, built by walking
        /// ParentFolderID links up to a root. Example with separator "/" and folder C under B under
        /// A: the walk visits C, then B, then A, giving "A/B/C" when topDownFolderPath is true and
        /// "C/B/A" when it is false. A repeated ID in folderIDs makes Dictionary.Add throw.
        /// </summary>
        internal Dictionary<long, string> GetFolderPaths(List<long> folderIDs, bool topDownFolderPath, string pathSeparator, DbConnection dbConnection, DbTransaction dbTransaction)
        {
            Dictionary<long, string> folderIDPaths = new Dictionary<long, string>();

            // The whole Folders table is loaded once so each parent lookup is an in-memory
            // DataTable.Select rather than a query per level.
            string selectCmd = "SELECT * FROM " + TableNamesEnum.Folders;
            DataTable dtAllFolders = this.ExecuteSelectSQL(selectCmd, null, dbConnection, dbTransaction);

            foreach (long lFolderID in folderIDs)
            {
                string folderPath = string.Empty;

                // The walk starts at the folder itself, so the folder's own title comes first, and
                // it stops when ParentFolderID is NULL, zero or negative.
                long parentFolderID = lFolderID;
                while (parentFolderID > 0)
                {
                    DataRow[] drs = dtAllFolders.Select("FolderID = " + parentFolderID);
                    // An ID with no matching row ends the walk; a folder that is not found at all
                    // is stored with an empty path.
                    if (drs == null || drs.Length == 0)
                    {
                        break;
                    }

                    string title = Convert.ToString(drs[0]["Title"]);
                    // Until the path holds non-blank text, the current title replaces it instead
                    // of being joined with the separator.
                    if (string.IsNullOrWhiteSpace(folderPath))
                    {
                        folderPath = title;
                    }
                    else
                    {
                        if (topDownFolderPath)
                        {
                            folderPath = title + pathSeparator + folderPath;
                        }
                        else
                        {
                            folderPath = folderPath + pathSeparator + title;
                        }
                    }

                    //Now update the parentFolderID to get the next parent id
                    parentFolderID = 0;
                    if (drs[0]["ParentFolderID"] != DBNull.Value)
                    {
                        parentFolderID = Convert.ToInt64(drs[0]["ParentFolderID"]);
                    }
                }
                folderIDPaths.Add(lFolderID, folderPath);
            }
            return folderIDPaths;
        }

        /// <summary>
        /// Deletes the FolderContents row linking each content ID to one folder and returns how
        /// many deletions SaveChanges reported as saved. IDs with no link are skipped and not
        /// counted. Each ID is selected, deleted and saved on its own, with no connection or
        /// transaction passed.
        /// </summary>
        internal int RemoveItemsFromFolder(long folderID, List<string> contentIDs, ContentTypeEnum contentType)
        {
            string selectCmd = "SELECT * FROM " + TableNamesEnum.FolderContents + " WHERE FolderID = @p1 AND ContentID = @p2 AND ContentType = @p3";
            int count = 0;

            foreach (var contentID in contentIDs)
            {
                //Select the products folder data and remove it
                DbParameter[] pars = this.GetDbParameters(3);
                pars[0].Value = folderID;
                pars[1].Value = contentID;
                pars[2].Value = contentType.ToString();

                DataTable dt = this.ExecuteSelectSQL(selectCmd, pars);
                // A null result from the select stops the loop, so the remaining IDs are not
                // processed and the count covers only the earlier ones.
                if (dt == null)
                {
                    break;
                }

                if (dt.Rows.Count == 0)
                {
                    continue;
                }

                // Only the first matching row is deleted for each ID.
                DataRow dr = dt.Rows[0];
                dr.Delete();

                if (this.SaveChanges(dt, TableNamesEnum.FolderContents.ToString()))
                {
                    count++;
                }
            }

            return count;
        }

        /// <summary>
        /// Removes the given content IDs of one content type from every folder in a single DELETE
        /// and returns what ExecuteSQL returns for it.
        /// </summary>
        internal int RemoveItemsFromAllFolders(List<string> contentIDs, ContentTypeEnum contentType, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {

            // The IDs are written into the command text rather than bound as parameters, so single
            // quotes are doubled as SQL Server string literals require. For example O'Brien
            // becomes O''Brien.
            List<string> escapedContentIDs = contentIDs.Select(id => id == null ? null : id.Replace("'", "''")).ToList();
            string contentIDString = UtilsType.CollectionToCSV<string>(escapedContentIDs, generateQuoted: true);
            string sqlCommand = "DELETE FROM " + TableNamesEnum.FolderContents + " WHERE ContentType = @p1 AND ContentID IN (" + contentIDString + ")";

            DbParameter[] pars = this.GetDbParameters(1);
            pars[0].Value = contentType.ToString();

            return this.ExecuteSQL(sqlCommand, pars, dbConnection, dbTransaction);
        }

        /// <summary>
        /// Looks up the Description for a shipping service code. Any exception, including a missing
        /// row or a failed query, yields an empty string, and a NULL or non-string Description
        /// yields null through the as cast.
        /// </summary>
        internal string GetShippingServiceDescription(string shippingServiceSelected, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            string sqlCommand = "SELECT Description FROM " + TableNamesEnum.eBayShippingService + " WHERE ShippingService = @p1";
            DbParameter[] pars = this.GetDbParameters(1);
            pars[0].Value = shippingServiceSelected;

            string desc;
            try
            {
                desc = this.ExecuteSelectSQL(sqlCommand, pars, dbConnection, dbTransaction).Rows[0][0] as string;
            }
            catch (Exception)
            {
                desc = string.Empty;
            }

            return desc;
        }

        /// <summary>
        /// Inserts or updates the Twitter access token and secret for an account name. Returns
        /// false when the select returns no table, otherwise the result of SaveChanges. When rows
        /// already exist, only the first one is updated.
        /// </summary>
        internal bool SaveTwitterCredentials(string accountName, ITwitterCredentials twitterCredentials)
        {
            string selectCmd = "SELECT * FROM " + TableNamesEnum.TwitterAccounts + " WHERE AccountName = @p1";
            DbParameter[] pars = this.GetDbParameters(1);
            pars[0].Value = accountName;

            DataTable dt = this.ExecuteSelectSQL(selectCmd, pars);
            if (dt == null)
            {
                return false;
            }

            DataRow dr = null;
            if (dt.Rows.Count > 0)
            {
                dr = dt.Rows[0];
            }
            else
            {
                dr = dt.NewRow();
                this.SetFieldValue(dr, "AccountName", accountName);
                dt.Rows.Add(dr);
            }

            this.SetFieldValue(dr, "AccessToken", twitterCredentials.AccessToken);
            this.SetFieldValue(dr, "AccessTokenSecret", twitterCredentials.AccessTokenSecret);

            return this.SaveChanges(dt, TableNamesEnum.TwitterAccounts.ToString());
        }

        /// <summary>
        /// Returns every stored Twitter account ordered by name, using the caller's connection and
        /// transaction when given.
        /// </summary>
        internal DataTable GetAllTwitterAccounts(DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            string selectCmd = "SELECT * FROM " + TableNamesEnum.TwitterAccounts + " ORDER BY AccountName";
            return this.ExecuteSelectSQL(selectCmd, null, dbConnection, dbTransaction);
        }

        /// <summary>
        /// True when a ListingsTweeted row exists for this listing and account; a failed select
        /// counts as not tweeted.
        /// </summary>
        internal bool IsListingTweeted(long listingID, string accountName)
        {
            string selectCmd = "SELECT * FROM " + TableNamesEnum.ListingsTweeted + " WHERE ListingID = @p1 AND AccountName = @p2";
            DbParameter[] pars = this.GetDbParameters(2);
            pars[0].Value = listingID;
            pars[1].Value = accountName;

            DataTable dt = this.ExecuteSelectSQL(selectCmd, pars);
            if (dt == null || dt.Rows.Count == 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Records that a listing was tweeted from an account. Returns true without changes when a
        /// record already exists, so the first TweetID and DateTweeted are kept.
        /// </summary>
        internal bool SaveListingTweeted(long listingID, string accountName, string tweetID)
        {
            // The listing's SentToTwitter flag is set before the lookup and in its own command, so
            // it is set even when the record already exists or the later save fails.
            this.UpdateListingTweetedFlag(listingID, accountName);

            string selectCmd = "SELECT * FROM " + TableNamesEnum.ListingsTweeted + " WHERE ListingID = @p1 AND AccountName = @p2";
            DbParameter[] pars = this.GetDbParameters(2);
            pars[0].Value = listingID;
            pars[1].Value = accountName;

            DataTable dt = this.ExecuteSelectSQL(selectCmd, pars);
            if (dt == null)
            {
                return false;
            }
            else if (dt.Rows.Count > 0)
            {
                return true;
            }

            DataRow dr = dt.NewRow();
            dr["ListingID"] = listingID;
            dr["AccountName"] = accountName;
            // The time is stored in UTC, which GetNumOfTweetsSentInLastOneMonth compares against.
            dr["DateTweeted"] = DateTime.UtcNow;
            dr["TweetID"] = tweetID;

            dt.Rows.Add(dr);

            return this.SaveChanges(dt, TableNamesEnum.ListingsTweeted.ToString());
        }

        /// <summary>
        /// Counts tweets whose DateTweeted falls within one month before the current UTC time.
        /// AddMonths clamps the day to the length of the earlier month, so the window runs by
        /// calendar month, not a fixed number of days.
        /// </summary>
        internal int GetNumOfTweetsSentInLastOneMonth()
        {
            string sqlString = "SELECT COALESCE(COUNT(*),0) FROM " + TableNamesEnum.ListingsTweeted + " WHERE DateTweeted >= @p1";
            DbParameter[] pars = this.GetDbParameters(1);
            pars[0].Value = DateTime.UtcNow.AddMonths(-1);

            return this.ExecuteCountSQL(sqlString, pars);
        }

        /// <summary>
        /// Returns every stored Facebook account ordered by name, using the caller's connection and
        /// transaction.
        /// </summary>
        internal DataTable GetAllFacebookAccounts(DbConnection dbConnection, DbTransaction dbTransaction)
        {
            string selectCmd = "SELECT * FROM " + TableNamesEnum.FacebookAccounts + " ORDER BY AccountName";
            return this.ExecuteSelectSQL(selectCmd, null, dbConnection, dbTransaction);
        }

        /// <summary>
        /// Counts ListingsPosted rows from the last calendar month, in UTC, in the same way as the
        /// tweet count.
        /// </summary>
        internal int GetNumOfPostsSentInLastOneMonth()
        {
            string sqlString = "SELECT COALESCE(COUNT(*),0) FROM " + TableNamesEnum.ListingsPosted + " WHERE DatePosted >= @p1";
            DbParameter[] pars = this.GetDbParameters(1);
            pars[0].Value = DateTime.UtcNow.AddMonths(-1);

            return this.ExecuteCountSQL(sqlString, pars);
        }

        /// <summary>
        /// Inserts or updates the Facebook access token and its expiry for an account name. Returns
        /// false when the select returns no table; otherwise it returns the result of SaveChanges.
        /// </summary>
        internal bool SaveFacebookCredentials(string accountName, string accessToken, DateTime expires)
        {
            string selectCmd = "SELECT * FROM " + TableNamesEnum.FacebookAccounts + " WHERE AccountName = @p1";
            DbParameter[] pars = this.GetDbParameters(1);
            pars[0].Value = accountName;

            DataTable dt = this.ExecuteSelectSQL(selectCmd, pars);
            if (dt == null)
            {
                return false;
            }

            DataRow dr = null;
            if (dt.Rows.Count > 0)
            {
                dr = dt.Rows[0];
            }
            else
            {
                dr = dt.NewRow();
                dr["AccountName"] = accountName;

                dt.Rows.Add(dr);
            }

            this.SetFieldValue(dr, "AccessToken", accessToken);
            this.SetFieldValue(dr, "Expires", (DateTime?)expires);

            return this.SaveChanges(dt, TableNamesEnum.FacebookAccounts.ToString());
        }

        /// <summary>
        /// True when a ListingsPosted row exists for this listing and account; a failed select
        /// counts as not posted.
        /// </summary>
        internal bool IsListingPosted(long listingID, string accountName)
        {
            string selectCmd = "SELECT * FROM " + TableNamesEnum.ListingsPosted + " WHERE ListingID = @p1 AND AccountName = @p2";
            DbParameter[] pars = this.GetDbParameters(2);
            pars[0].Value = listingID;
            pars[1].Value = accountName;

            DataTable dt = this.ExecuteSelectSQL(selectCmd, pars);
            if (dt == null || dt.Rows.Count == 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Records that a listing was posted from an account, with the same flow as
        /// SaveListingTweeted. An existing record is left as it is and true is returned.
        /// </summary>
        internal bool SaveListingPosted(long listingID, string accountName, string postID)
        {
            // The listing's SentToFacebook flag is set first, in its own command, whatever the
            // outcome of the insert below.
            this.UpdateListingPostedFlag(listingID, accountName);

            string selectCmd = "SELECT * FROM " + TableNamesEnum.ListingsPosted + " WHERE ListingID = @p1 AND AccountName = @p2";
            DbParameter[] pars = this.GetDbParameters(2);
            pars[0].Value = listingID;
            pars[1].Value = accountName;

            DataTable dt = this.ExecuteSelectSQL(selectCmd, pars);
            if (dt == null)
            {
                return false;
            }
            else if (dt.Rows.Count > 0)
            {
                return true;
            }

            DataRow dr = dt.NewRow();
            dr["ListingID"] = listingID;
            dr["AccountName"] = accountName;
            dr["DatePosted"] = DateTime.UtcNow;
            dr["PostID"] = postID;

            dt.Rows.Add(dr);

            return this.SaveChanges(dt, TableNamesEnum.ListingsPosted.ToString());
        }

        /// <summary>
        /// Sets SentToFacebook on the listing. accountName is not used, so one account's post flags
        /// the listing for all accounts. A NULL flag does not match 'false', so such listings are
        /// left unchanged.
        /// </summary>
        void UpdateListingPostedFlag(long listingID, string accountName)
        {
            string sqlCommand = "UPDATE " + TableNamesEnum.Listing + " SET SentToFacebook = 'true' WHERE ListingID = @p1 AND SentToFacebook = 'false'";
            DbParameter[] pars = this.GetDbParameters(1);
            pars[0].Value = listingID;

            this.ExecuteSQL(sqlCommand, pars);
        }

        /// <summary>
        /// Sets SentToTwitter on the listing when it is currently 'false'. accountName is not used,
        /// and listings whose flag is NULL are not matched.
        /// </summary>
        void UpdateListingTweetedFlag(long listingID, string accountName)
        {
            string sqlCommand = "UPDATE " + TableNamesEnum.Listing + " SET SentToTwitter = 'true' WHERE ListingID = @p1 AND SentToTwitter = 'false'";
            DbParameter[] pars = this.GetDbParameters(1);
            pars[0].Value = listingID;

            this.ExecuteSQL(sqlCommand, pars);
        }

        #region Folders

        /// <summary>
        /// Returns the folders of one type that users manage by hand: not system and not
        /// rule-based, ordered by title. Titles are returned as stored, without parent paths.
        /// </summary>
        internal DataTable GetAllUserManagedUserFolders(FolderTypeEnum folderType)
        {
            string selectCmd = "SELECT * FROM " + TableNamesEnum.Folders + " WHERE IsSystem = 'false' AND IsRuleBased = 'false' AND FolderType = @p1 ORDER BY Title";
            DbParameter[] pars = this.GetDbParameters(1);
            pars[0].Value = folderType.ToString();

            DataTable dt = this.ExecuteSelectSQL(selectCmd, pars);
            return dt;
        }

        /// <summary>
        /// A leaf level user folder is a non-system folder that do not have any child folders.
        /// </summary>
        internal DataTable GetAllLeafLevelUserFolders(FolderTypeEnum folderType, bool isRuleBased)
        {
            // The subquery skips NULL ParentFolderIDs because NOT IN against a list containing
            // NULL matches no rows, which would return no leaves at all.
            string selectCmd = "SELECT * FROM " + TableNamesEnum.Folders + " WHERE IsSystem = 'false' AND IsRuleBased = '" + (isRuleBased ? "true" : "false") + "' AND FolderType = @p1 AND FolderID NOT IN (SELECT DISTINCT ParentFolderID FROM Folders WHERE ParentFolderID IS NOT NULL) ORDER BY Title";
            DbParameter[] pars = this.GetDbParameters(1);
            pars[0].Value = folderType.ToString();

            DataTable dtFolders = this.ExecuteSelectSQL(selectCmd, pars);

            //Populate the titles values with full path of folder
            selectCmd = "SELECT * FROM " + TableNamesEnum.Folders + " WHERE IsSystem = 'false' AND IsRuleBased = '" + (isRuleBased ? "true" : "false") + "' AND FolderType = @p1 AND FolderID IN (SELECT DISTINCT ParentFolderID FROM Folders WHERE ParentFolderID IS NOT NULL)";
            pars = this.GetDbParameters(1);
            pars[0].Value = folderType.ToString();
            DataTable dtAllFolders = this.ExecuteSelectSQL(selectCmd, pars);

            //Convert the dtAllFolders table to dictionary with key as FolderID
            Dictionary<long, DataRow> dictAllFolders = new Dictionary<long, DataRow>();
            foreach (DataRow dr in dtAllFolders.Rows)
            {
                dictAllFolders.Add(Convert.ToInt64(dr["FolderID"]), dr);
            }

            //Now iterate through the dtFolders and populate the Title with full path
            foreach (DataRow drFolder in dtFolders.Rows)
            {
                // Root-level leaves keep their own title.
                if (drFolder["ParentFolderID"] == DBNull.Value)
                {
                    continue;
                }

                long parentFolderID = Convert.ToInt64(drFolder["ParentFolderID"]);
                // Each step prefixes the next ancestor's title. Example: leaf "Sub1" under
                // "Category" under "Event" becomes "Category > Sub1" and then "Event > Category >
                // Sub1". The walk stops at a root, or at an ancestor outside the filtered set, so
                // such an ancestor and those above it are left out.
                while (parentFolderID > 0)
                {
                    if (!dictAllFolders.ContainsKey(parentFolderID))
                    {
                        break;
                    }

                    DataRow drFromDict = dictAllFolders[parentFolderID];
                    string title = Convert.ToString(drFromDict["Title"]);
                    drFolder["Title"] = title + " > " + drFolder["Title"];

                    if (drFromDict["ParentFolderID"] == DBNull.Value)
                    {
                        break;
                    }
                    else
                    {
                        parentFolderID = Convert.ToInt64(drFromDict["ParentFolderID"]);
                    }
                }
            }

            // The rewritten titles leave these rows in the Modified state, since AcceptChanges is
            // not called here.
            return dtFolders;
        }

        /// <summary>
        /// Returns every non-system folder of one type and rule setting, with each Title rewritten
        /// as its ancestor path. When idOfFolderAndItsChildrenToIgnore is given, that folder's
        /// subtree, as reported by GetAllChildrenFolders, is removed from the result.
        /// </summary>
        internal DataTable GetAllUserFolderPaths(FolderTypeEnum folderType, bool isRuleBased, long? idOfFolderAndItsChildrenToIgnore, DbConnection dbConnection, DbTransaction dbTransaction)
        {
            //First get all the folders
            string selectCmd = "SELECT * FROM " + TableNamesEnum.Folders + " WHERE IsSystem = 'false' AND FolderType = @p1 AND IsRuleBased = @p2 ORDER BY Title";
            DbParameter[] pars = this.GetDbParameters(2);
            pars[0].Value = folderType.ToString();
            // Here IsRuleBased is bound as a bool parameter instead of being compared with a
            // quoted literal.
            pars[1].Value = isRuleBased;
            DataTable dtFolders = this.ExecuteSelectSQL(selectCmd, pars, dbConnection, dbTransaction);

            //By default the title field is just the folder name.
            //We want to return the root folder title followed by sub folder title (e.g. Event > Category > SubCategory1)
            //We will store all the titles in a dictionary and compose the full path
            Dictionary<long, DataRow> dictAllFolders = new Dictionary<long, DataRow>();

            //Populate all the folders in a dictionary
            foreach (DataRow dr in dtFolders.Rows)
            {
                // The dictionary holds the same DataRow objects as dtFolders, so the ancestor
                // titles read during the walk come from rows that may already have been rewritten
                // earlier in this loop.
                dictAllFolders.Add(Convert.ToInt64(dr["FolderID"]), dr);
            }

            //Now iterate through the dtFolders and populate the Title with full path
            foreach (DataRow drFolder in dtFolders.Rows)
            {
                if (drFolder["ParentFolderID"] == DBNull.Value)
                {
                    continue;
                }

                long parentFolderID = Convert.ToInt64(drFolder["ParentFolderID"]);
                // Each ancestor's current Title is joined in front with " > " until a root, or a
                // parent outside this result set, is reached.
                while (parentFolderID > 0)
                {
                    if (!dictAllFolders.ContainsKey(parentFolderID))
                    {
                        break;
                    }

                    DataRow drFromDict = dictAllFolders[parentFolderID];
                    string title = Convert.ToString(drFromDict["Title"]);
                    drFolder["Title"] = title + " > " + drFolder["Title"];

                    if (drFromDict["ParentFolderID"] == DBNull.Value)
                    {
                        break;
                    }
                    else
                    {
                        parentFolderID = Convert.ToInt64(drFromDict["ParentFolderID"]);
                    }
                }
            }

            //When moving a folder, we should not allow the user to move it to one of it's children
            if (idOfFolderAndItsChildrenToIgnore != null)
            {
                List<long> allChildFolderIDs = null;
                // Only the ID list that GetAllChildrenFolders returns through its out parameter is
                // used; the DataTable it returns is ignored.
                DataTable dt = this.GetAllChildrenFolders(out allChildFolderIDs, idOfFolderAndItsChildrenToIgnore.Value, includeOriginalFolderID: true, dbConnection: dbConnection, dbTransaction: dbTransaction);
                foreach (var childFolderID in allChildFolderIDs)
                {
                    // Child IDs not in this result, such as folders of another type or rule
                    // setting, are skipped.
                    if (!dictAllFolders.ContainsKey(childFolderID))
                    {
                        continue;
                    }

                    DataRow drToIgnore = dictAllFolders[childFolderID];
                    // The rows are removed from the collection rather than marked deleted, so they
                    // are detached and no deletion can reach the database if this table is later
                    // saved.
                    dtFolders.Rows.Remove(drToIgnore);
                }
            }

            dtFolders.TableName = TableNamesEnum.Folders.ToString();
            // AcceptChanges marks the remaining rows as Unchanged, so a later SaveChanges on this
            // table does not treat the path-style titles as edits to write back.
            dtFolders.AcceptChanges();
            return dtFolders;
        }

        #endregion

        #region Pictures
        /// <summary>
        /// Returns picture rows whose LocalPath is NULL or an empty string.
        /// </summary>
        internal DataTable GetAllPicturesWithEmptyLocalPath()
        {
            string selectCmd = "SELECT * FROM " + TableNamesEnum.Pictures + " WHERE LocalPath IS NULL OR LocalPath = ''";
            DataTable dt = this.ExecuteSelectSQL(selectCmd);
            return dt;
        }
        #endregion


        #region InvoiceManagement
        /// <summary>
        /// Returns the invoice template tags that are not system tags, ordered by name; this is the
        /// same result as GetAllInvoiceTemplateTags(true).
        /// </summary>
        public DataTable GetAllUserDefinedInvoiceTemplateTags()
        {
            string selectCmd = "SELECT * FROM " + TableNamesEnum.InvoiceTemplateTags + " WHERE IsSystem = 'false' ORDER BY TagName";
            DataTable dt = this.ExecuteSelectSQL(selectCmd);
            return dt;
        }

        /// <summary>
        /// Inserts or updates a user-defined invoice tag, matched by TagName. It refuses when the
        /// tag object is marked as a system tag or when a system tag already uses the name, and
        /// sets errorMessage in those cases. An existing user tag of the same name is overwritten.
        /// </summary>
        public bool SaveUserDefinedInvoiceTemplateTag(AdTemplateTagDOType invoiceTemplateTagDO, out string errorMessage)
        {
            errorMessage = string.Empty;

            if (invoiceTemplateTagDO.IsSystem)
            {
                errorMessage = "Saving of a System tag is not supported";
                return false;
            }

            string selectCmd = "SELECT * FROM " + TableNamesEnum.InvoiceTemplateTags + " WHERE TagName = @p1";
            DbParameter[] pars = this.GetDbParameters(1);
            pars[0].Value = invoiceTemplateTagDO.TagName;

            DataTable dt = this.ExecuteSelectSQL(selectCmd, pars);
            DataRow dr = null;
            if (dt == null || dt.Rows.Count == 0)
            {
                // A new tag always gets IsSystem false, so this method cannot create a system tag.
                dr = dt.NewRow();
                dr["TagName"] = invoiceTemplateTagDO.TagName;
                dr["IsSystem"] = false;
                dt.Rows.Add(dr);
            }
            else
            {
                dr = dt.Rows[0];
                bool isSystemTag = Convert.ToBoolean(dr["IsSystem"]);
                if (isSystemTag == true)
                {
                    errorMessage = "There is a system defined tag of the same name. Please use a different name.";
                    return false;
                }
            }

            this.SetFieldValue(dr, "Description", invoiceTemplateTagDO.Description);
            // HTMLContent is trimmed before it is stored, so the tag must not have null HTML
            // content.
            this.SetFieldValue(dr, "HTMLContent", invoiceTemplateTagDO.HTMLContent.Trim());

            return this.SaveChanges(dt, TableNamesEnum.InvoiceTemplateTags.ToString());
        }

        /// <summary>
        /// Returns all invoice template tags ordered by name, or only the user-defined ones when
        /// onlyUserDefined is true.
        /// </summary>
        public DataTable GetAllInvoiceTemplateTags(bool onlyUserDefined = false)
        {
            string selectCmd = "SELECT * FROM " + TableNamesEnum.InvoiceTemplateTags;
            if (onlyUserDefined)
            {
                selectCmd += " WHERE IsSystem = 'false'";
            }
            selectCmd += " ORDER BY TagName";

            DataTable dt = this.ExecuteSelectSQL(selectCmd);
            return dt;
        }

        /// <summary>
        /// Inserts or updates an invoice template by TemplateID and keeps at most one user choice
        /// as the default. System templates cannot be edited. On a failed save errorMessage gets a
        /// generic error; otherwise it stays null.
        /// </summary>
        internal bool SaveInvoiceTemplate(long templateID, string title, string htmlContent, bool isDefault, out AbstractMessageType errorMessage)
        {
            errorMessage = null;
            string selectCmd = "SELECT * FROM " + TableNamesEnum.InvoiceTemplates + " WHERE TemplateID = @p1";
            DbParameter[] pars = this.GetDbParameters(1);
            pars[0].Value = templateID;

            DataTable dt = this.ExecuteSelectSQL(selectCmd, pars);
            DataRow dr = null;
            if (dt == null || dt.Rows.Count == 0)
            {
                // A new row is added when no template has this ID. TemplateID is not written to
                // the row, so the new row takes whatever ID the database assigns.
                dr = dt.NewRow();
                dt.Rows.Add(dr);
            }
            else
            {
                dr = dt.Rows[0];

                //Allow to save only user templates
                bool isSystem = Convert.ToBoolean(dr["IsSystem"]);
                if (isSystem)
                {
                    errorMessage = new ErrorMessageType("A system defined template can not be edited. You should copy / paste the HTML to a new template.");
                    return false;
                }
            }

            dr["Title"] = title;
            dr["HTMLContent"] = htmlContent.Trim();
            dr["IsSystem"] = false;
            // DateCreated is reset to the current UTC time on every save, including edits of an
            // existing template.
            dr["DateCreated"] = DateTime.UtcNow;
            dr["IsDefault"] = isDefault;

            bool result;
            // Before saving a new default, every other template's IsDefault is cleared in a
            // separate command. The ID is a long, so concatenating it into the SQL cannot break
            // the command.
            if (isDefault)
            {
                string updateCmd = "UPDATE " + TableNamesEnum.InvoiceTemplates + " SET IsDefault = 'false' WHERE IsDefault = 'true' AND TemplateID != " + templateID;
                this.ExecuteSQL(updateCmd);
            }

            result = this.SaveChanges(dt, TableNamesEnum.InvoiceTemplates.ToString());
            // When this template is not the default, a default is restored if none is left. For
            // example, when the current default is saved with isDefault false, the lowest-ID
            // system template becomes the default.
            if (!isDefault)
            {
                this.SetDefaultInvoiceTemplateIfNoneExists();
            }

            if (result == false)
            {
                errorMessage = new ErrorMessageType("An error occurred trying to save the template. Please try again after some time.");
            }
            return result;
        }

        /// <summary>
        /// Makes sure some template is the default. When no row has IsDefault true, the system
        /// template with the lowest TemplateID is marked. When there are no system templates,
        /// nothing changes.
        /// </summary>
        internal void SetDefaultInvoiceTemplateIfNoneExists()
        {
            string selectCmd = "SELECT * FROM " + TableNamesEnum.InvoiceTemplates + " WHERE IsDefault = 'true'";
            DataTable dt = this.ExecuteSelectSQL(selectCmd);

            if (dt.Rows.Count > 0)
            {
                return;
            }

            //There is no default template. So make the standard template as the default
            selectCmd = "UPDATE " + TableNamesEnum.InvoiceTemplates + " SET IsDefault = 'true' WHERE IsSystem = 'true' AND TemplateID = (SELECT MIN(TemplateID) FROM " + TableNamesEnum.InvoiceTemplates + " WHERE IsSystem = 'true')";
            this.ExecuteSQL(selectCmd);
        }

        /// <summary>
        /// Returns the templates flagged as default. Callers should allow for zero rows; more than
        /// one is possible if data was written outside SaveInvoiceTemplate.
        /// </summary>
        internal DataTable GetDefaultInvoiceTemplate()
        {
            string selectCmd = "SELECT * FROM " + TableNamesEnum.InvoiceTemplates + " WHERE IsDefault = 'true'";
            DataTable dt = this.ExecuteSelectSQL(selectCmd);
            return dt;
        }

        /// <summary>
        /// Returns the products whose AdTemplateID matches the template.
        /// </summary>
        internal DataTable GetAllProductsUsingTemplate(long templateID)
        {
            string selectCmd = "SELECT * FROM " + TableNamesEnum.Products + " WHERE AdTemplateID = @p1";
            DbParameter[] pars = this.GetDbParameters(1);
            pars[0].Value = templateID;

            DataTable dt = this.ExecuteSelectSQL(selectCmd, pars);
            return dt;
        }
        #endregion


        #region ConsignorAndPolicy

        /// <summary>
        /// Stamps each rate row in the view's underlying table with the policy ID and a line
        /// number, then saves the whole table. It walks Table.Rows, not the view, so rows hidden by
        /// the view's filter are stamped and saved too.
        /// </summary>
        internal void SavePolicyRates(long consignorPolicyID, DataView AvailablePolicyRates, DbConnection dbConnection, DbTransaction dbTransaction)
        {
            int lineID = 1;
            foreach (DataRow dr in AvailablePolicyRates.Table.Rows)
            {
                // Deleted rows are skipped because reading or writing their fields throws; they
                // are still in the table passed to SaveChanges.
                if (dr.RowState == DataRowState.Deleted)
                {
                    continue;
                }

                this.SetFieldValue(dr, "ConsignorPolicyID", (long?)consignorPolicyID);
                // LineID counts from 1 over the rows that are not deleted, in table order. For
                // example, rows A, deleted B and C get 1 and 2.
                this.SetFieldValue(dr, "LineID", (int?)lineID++);

                //Set EndingSaleAmount to null if it is zero
                if (dr["EndingSaleAmount"] != DBNull.Value && Convert.ToDecimal(dr["EndingSaleAmount"]) == decimal.Zero)
                {
                    this.SetFieldValue(dr, "EndingSaleAmount", (decimal?)null);
                }
            }
            this.SaveChanges(AvailablePolicyRates.Table, TableNamesEnum.ConsignorPolicyRates.ToString(), dbConnection, dbTransaction);
        }

        /// <summary>
        /// Deletes every rate row of a policy, inside the caller's transaction when one is given.
        /// </summary>
        internal void DeleteConsignorPolicyRates(long consignorPolicyID, DbConnection dbConnection, DbTransaction dbTransaction)
        {
            string sqlString = "DELETE FROM " + TableNamesEnum.ConsignorPolicyRates + " WHERE ConsignorPolicyID = @p1";
            DbParameter[] pars = this.GetDbParameters(1);
            pars[0].Value = consignorPolicyID;

            this.ExecuteSQL(sqlString, pars, dbConnection: dbConnection, dbTransaction: dbTransaction);
        }

        /// <summary>
        /// Returns true if the consignor policy name is used by another policy, false otherwise
        /// </summary>
        internal bool DoesConsignorPolicyNameExists(string policyName, long? consignorPolicyID, DbConnection dbConnection, DbTransaction dbTransaction)
        {
            string selectCmd = "SELECT * FROM " + TableNamesEnum.ConsignorPolicies + " WHERE PolicyName = @p1";
            DbParameter[] pars = this.GetDbParameters(1);
            pars[0].Value = policyName;

            DataTable dt = this.ExecuteSelectSQL(selectCmd, pars, dbConnection, dbTransaction);
            if (dt == null || dt.Rows.Count == 0)
            {
                return false;
            }
            else if (consignorPolicyID == null)
            {
                return true;
            }

            bool existsInAnotherRecord = false;
            foreach (DataRow dr in dt.Rows)
            {
                if (Convert.ToInt64(dr["ConsignorPolicyID"]) != consignorPolicyID.Value)
                {
                    existsInAnotherRecord = true;
                    break;
                }
            }
            return existsInAnotherRecord;
        }

        /// <summary>
        /// Sets the consignor on every listing with this eBay item ID.
        /// </summary>
        internal void UpdateConsignorIDForListing(string eBayItemID, long consignorID, DbConnection dbConnection, DbTransaction dbTransaction)
        {
            string sqlCommand = "UPDATE " + TableNamesEnum.Listing + " SET ConsignorID = @p1 WHERE eBayItemID = @p2";
            DbParameter[] pars = this.GetDbParameters(2);
            pars[0].Value = consignorID;
            pars[1].Value = eBayItemID;
            this.ExecuteSQL(sqlCommand, pars, dbConnection: dbConnection, dbTransaction: dbTransaction);
        }

        /// <summary>
        /// Sets the consignor policy on every listing with this eBay item ID.
        /// </summary>
        internal void UpdateConsignorPolicyIDForListing(string eBayItemID, long consignorPolicyID, DbConnection dbConnection, DbTransaction dbTransaction)
        {
            string sqlCommand = "UPDATE " + TableNamesEnum.Listing + " SET ConsignorPolicyID = @p1 WHERE eBayItemID = @p2";
            DbParameter[] pars = this.GetDbParameters(2);
            pars[0].Value = consignorPolicyID;
            pars[1].Value = eBayItemID;
            this.ExecuteSQL(sqlCommand, pars, dbConnection: dbConnection, dbTransaction: dbTransaction);
        }

        /// <summary>
        /// Sets or clears the consignor on the transaction row for one order line item.
        /// </summary>
        internal void UpdateConsignorIDForTransaction(string orderLineItemID, long? consignorID, DbConnection dbConnection, DbTransaction dbTransaction)
        {
            string sqlCommand = "UPDATE " + TableNamesEnum.Transactions + " SET ConsignorID = @p1 WHERE OrderLineItemID = @p2";
            DbParameter[] pars = this.GetDbParameters(2);
            // When consignorID is null, the parameter keeps whatever value GetDbParameters gave
            // it.
            if (consignorID.HasValue)
            {
                pars[0].Value = consignorID;
            }
            pars[1].Value = orderLineItemID;
            this.ExecuteSQL(sqlCommand, pars, dbConnection: dbConnection, dbTransaction: dbTransaction);
        }

        /// <summary>
        /// Sets or clears the consignor policy on the transaction row for one order line item. A
        /// null policy ID leaves the parameter as GetDbParameters created it.
        /// </summary>
        internal void UpdateConsignorPolicyIDForTransaction(string orderLineItemID, long? consignorPolicyID, DbConnection dbConnection, DbTransaction dbTransaction)
        {
            string sqlCommand = "UPDATE " + TableNamesEnum.Transactions + " SET ConsignorPolicyID = @p1 WHERE OrderLineItemID = @p2";
            DbParameter[] pars = this.GetDbParameters(2);
            if (consignorPolicyID.HasValue)
            {
                pars[0].Value = consignorPolicyID;
            }
            pars[1].Value = orderLineItemID;
            this.ExecuteSQL(sqlCommand, pars, dbConnection: dbConnection, dbTransaction: dbTransaction);
        }

        /// <summary>
        /// Copies a positive consignor from transactions to the listings with the same eBay item
        /// ID, overwriting a listing's value whenever it is NULL or different.
        /// </summary>
        internal void UpdateListingConsignorIDFromTransaction(DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            string sqlCommand = "UPDATE l SET ConsignorID = t.ConsignorID FROM Listing l INNER JOIN Transactions t ON t.ItemID = l.eBayItemID WHERE t.ConsignorID > 0 AND (l.ConsignorID IS NULL OR l.ConsignorID != t.ConsignorID)";
            this.ExecuteSQL(sqlCommand, null, dbConnection, dbTransaction);
        }

        /// <summary>
        /// Copies a positive consignor policy from transactions to matching listings, overwriting a
        /// NULL or different value.
        /// </summary>
        internal void UpdateListingConsignorPolicyIDFromTransaction(DbConnection dbConnection, DbTransaction dbTransaction)
        {
            string sqlCommand = "UPDATE l SET ConsignorPolicyID = t.ConsignorPolicyID FROM Listing l INNER JOIN Transactions t ON t.ItemID = l.eBayItemID WHERE t.ConsignorPolicyID > 0 AND (l.ConsignorPolicyID IS NULL OR l.ConsignorPolicyID != t.ConsignorPolicyID)";
            this.ExecuteSQL(sqlCommand, null, dbConnection, dbTransaction);
        }

        /// <summary>
        /// Clears the listing consignor where a joined transaction has none (NULL or zero). A
        /// listing with several transactions is cleared if any one of them lacks a consignor.
        /// </summary>
        internal void RemoveListingConsignorIDFromTransaction(DbConnection dbConnection, DbTransaction dbTransaction)
        {
            string sqlCommand = "UPDATE l SET ConsignorID = NULL FROM Listing l INNER JOIN Transactions t ON t.ItemID = l.eBayItemID WHERE (t.ConsignorID IS NULL OR t.ConsignorID = 0) AND l.ConsignorID IS NOT NULL";
            this.ExecuteSQL(sqlCommand, null, dbConnection, dbTransaction);
        }

        /// <summary>
        /// Clears the listing consignor policy where a joined transaction has none (NULL or zero).
        /// </summary>
        internal void RemoveListingConsignorPolicyIDFromTransaction(DbConnection dbConnection, DbTransaction dbTransaction)
        {
            string sqlCommand = "UPDATE l SET ConsignorPolicyID = NULL FROM Listing l INNER JOIN Transactions t ON t.ItemID = l.eBayItemID WHERE (t.ConsignorPolicyID IS NULL OR t.ConsignorPolicyID = 0) AND l.ConsignorPolicyID IS NOT NULL";
            this.ExecuteSQL(sqlCommand, null, dbConnection, dbTransaction);
        }

        /// <summary>
        /// Fills a product's consignor from a listing that has a positive one, only when the
        /// product's value is NULL; a product holding zero is not filled.
        /// </summary>
        internal void UpdateProductConsignorIDFromListing(DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            string sqlCommand = "UPDATE p SET ConsignorID = l.ConsignorID FROM Products p INNER JOIN Listing l ON l.ProductID = p.ProductID WHERE l.ConsignorID > 0 AND p.ConsignorID IS NULL";
            this.ExecuteSQL(sqlCommand, null, dbConnection, dbTransaction);
        }

        /// <summary>
        /// Fills a product's consignor policy from its listings only when the product's value is
        /// NULL, so existing values are never overwritten.
        /// </summary>
        internal void UpdateProductConsignorPolicyIDFromListing(DbConnection dbConnection, DbTransaction dbTransaction)
        {
            string sqlCommand = "UPDATE p SET ConsignorPolicyID = l.ConsignorPolicyID FROM Products p INNER JOIN Listing l ON l.ProductID = p.ProductID WHERE l.ConsignorPolicyID > 0 AND p.ConsignorPolicyID IS NULL";
            this.ExecuteSQL(sqlCommand, null, dbConnection, dbTransaction);
        }

        /// <summary>
        /// Fills a listing's consignor from its product when the listing has NULL or zero and the
        /// product has a positive value. It runs without a caller transaction.
        /// </summary>
        internal void UpdateListingConsignorIDFromProduct()
        {
            string sqlCommand = "UPDATE l SET ConsignorID = p.ConsignorID FROM Products p INNER JOIN Listing l ON l.ProductID = p.ProductID WHERE p.ConsignorID > 0 AND (l.ConsignorID IS NULL OR l.ConsignorID = 0)";
            this.ExecuteSQL(sqlCommand);
        }

        /// <summary>
        /// Fills a listing's consignor policy from its product when the listing has NULL or zero
        /// and the product has a positive value.
        /// </summary>
        internal void UpdateListingConsignorPolicyIDFromProduct()
        {
            string sqlCommand = "UPDATE l SET ConsignorPolicyID = p.ConsignorPolicyID FROM Products p INNER JOIN Listing l ON l.ProductID = p.ProductID WHERE p.ConsignorPolicyID > 0 AND (l.ConsignorPolicyID IS NULL OR l.ConsignorPolicyID = 0)";
            this.ExecuteSQL(sqlCommand);
        }
        #endregion
    }
}
