/*
 * Business-logic helpers that read and write through the shared BaseViewModel.DbManager. They copy
 * a product's description row to another product, parse custom-field text, and repair broken local
 * picture paths by searching directories already known to hold pictures. They also count items per
 * user-defined folder for listings, listing templates, eBay sales and Amazon sales, with optional
 * site and seller filters; each count query groups FolderContents rows by FolderID and is read
 * back into a folder-ID-to-count map. ExpandListingTemplate builds a listing's final HTML by
 * filling an ad template's tags, and DuplicateSpecifiedListingForAutoList clones a listing and its
 * product and links the pair.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Main.DataObject; 
using Main.NormeVel;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using Main.DatabaseManager;
using eBayAPIManager.ebaySvc;
using Common;
using System.ServiceModel;
using System.ComponentModel;
using eBayAPIManager;
using System.Xml.Serialization;

namespace Main.ViewModel
{
    public partial class BLManager : BaseViewModel
    {
        /// <summary>
        /// Copies only the first description row of the source product; if the source has no
        /// description row, nothing is written. DuplicateRow receives the table as well as the row,
        /// and the copy's ProductID is switched to the target before the table is passed to
        /// SaveChanges for the ProductsDescription table.
        /// </summary>
        private static void CopyDescription(long fromProductID, long toProductID)
        {
            DataTable oDetails = BaseViewModel.DbManager.GetProductDescription(fromProductID);
            if (oDetails == null || oDetails.Rows.Count == 0)
            {
                return;
            }

            DataRow dr = oDetails.Rows[0];
            DataRow newRow = DuplicateRow(dr, oDetails);
            newRow["ProductID"] = toProductID;
            BaseViewModel.DbManager.SaveChanges(oDetails, TableNamesEnum.ProductsDescription.ToString());
        }

        /// <summary>
        /// Scans newline-separated "name=value" lines and returns the trimmed value of the first
        /// line whose trimmed name equals cfName exactly, with case counting. Only the first '='
        /// splits a line, so a value may itself contain '='. Example: "Color=Red" then "Size = L"
        /// with cfName "Size" gives the name "Size " trimmed to match and the value " L" trimmed to
        /// "L". If no name matches, the result is an empty string.
        /// </summary>
        internal static string ExtractCustomFieldValue(string cfNamesAndValues, string cfName)
        {
            //input string would be something like:
            //Field1=Value1
            //Field2=Value2
            string retValue = string.Empty;
            string[] nameAndValuePairs = cfNamesAndValues.Split(new string[] {Environment.NewLine}, StringSplitOptions.RemoveEmptyEntries);

            foreach (string nvp in nameAndValuePairs)
            {
                int sep = nvp.IndexOf("=");
                // A line with no '=' ends the whole scan, so pairs after it are never examined and
                // the result stays empty unless an earlier line matched.
                if (sep < 0)
                {
                    break;
                }

                string nm = nvp.Substring(0, sep);
                string v = nvp.Substring(sep+1);
                if (nm.Trim().Equals(cfName))
                {
                    retValue = v.Trim();
                    break;
                }
            }

            return retValue;
        }

        /// <summary>
        /// Builds the database column name for a custom field by putting the shared prefix constant
        /// in front of the field name, e.g. prefix + "Color".
        /// </summary>
        internal static string GetDBColumnNameForCustomFieldName(string columnNme)
        {
            return MainNonUIConstantsType.CF_DB_COL_NM_PREFIX + columnNme;
        }

        /// <summary>
        /// Repairs the LocalPath of pictures the database flags as broken. It takes every directory
        /// that already holds a good local picture, looks in each for a file named after the
        /// picture's Title, and accepts a candidate only if its timestamp matches the stored data.
        /// If either query returns nothing, the method returns without saving anything.
        /// </summary>
        internal static void FixLocalPathOfPictures()
        {
            DataTable picturesWithBadPath = BaseViewModel.DbManager.GetPicturesWhoseLocalPathNeedsFixing();
            if (picturesWithBadPath == null || picturesWithBadPath.Rows.Count == 0)
            {
                return;
            }

            DataTable allLocalPaths = BaseViewModel.DbManager.GetAllUniqueLocalPathsThatAreLocal();
            if (allLocalPaths == null || allLocalPaths.Rows.Count == 0)
            {
                return;
            }

            HashSet<string> hsetLocalDirs = new HashSet<string>();
            foreach (DataRow dr in allLocalPaths.Rows)
            {
                string localPath = dr["LocalPath"] as string;
                if (string.IsNullOrWhiteSpace(localPath))
                {
                    continue;
                }

                //Remove file name
                int lastSlash = localPath.LastIndexOf('\\');
                if (lastSlash >= 0)
                {
                    localPath = localPath.Substring(0, lastSlash);
                }

                if (!hsetLocalDirs.Contains(localPath))
                {
                    hsetLocalDirs.Add(localPath);
                }
            }

            //Now match the file name and last modified timestamp
            foreach (DataRow dr in picturesWithBadPath.Rows)
            {
                string title = dr["Title"] as string;
                DateTime? actualDropboxLastModifiedOn = dr["PictureLastModifiedOn"] as DateTime?;
                DateTime? dateUploaded = dr["DateUploaded"] as DateTime?;
                string newLocalPath = null;
                // The set holds each directory once, so no folder is checked twice for the same
                // picture. The first directory that passes both the existence check and the
                // timestamp check wins, and the loop stops there.
                foreach (string dir in hsetLocalDirs)
                {
                    newLocalPath = dir + "\\" + title;
                    if (!File.Exists(newLocalPath))
                    {
                        continue;
                    }

                    //Now verify last-modified timestamp
                    bool ownershipValidated = false;
                    // If the row has neither timestamp, ownershipValidated stays false, so a file
                    // with the same name is never accepted and the picture's path is left
                    // unchanged.
                    if (actualDropboxLastModifiedOn != null || dateUploaded != null)
                    {
                        FileInfo fileInfo = new FileInfo(newLocalPath);
                        DateTime lastWriteTime = fileInfo.LastWriteTimeUtc;

                        if (actualDropboxLastModifiedOn != null)
                        {
                            // When a recorded last-modified time exists, it takes precedence over
                            // the upload date. The file's UTC last-write time must lie within 5
                            // seconds of it, in either direction; e.g. a 3-second gap passes and a
                            // 6-second gap does not.
                            if (Math.Abs((lastWriteTime - actualDropboxLastModifiedOn.Value).TotalSeconds) <= 5)
                            {
                                ownershipValidated = true;
                            }
                        }
                        else
                        {
                            // Without a last-modified time, the file is accepted only if it was
                            // last written strictly before the recorded upload date.
                            if (lastWriteTime < dateUploaded.Value)
                            {
                                ownershipValidated = true;
                            }
                        }
                    }

                    if (!ownershipValidated)
                    {
                        continue;
                    }

                    dr["LocalPath"] = newLocalPath;
                    break;
                }
            }

            // The whole table of flagged pictures is saved, including rows for which no matching
            // file was found and whose LocalPath is unchanged.
            BaseViewModel.DbManager.SaveChanges(picturesWithBadPath, TableNamesEnum.Pictures.ToString());
        }

        internal static bool IsaPotentialDuplicate(CreateListingViewModel clvm)
        {
            return false;
        }

        private static DbParameter[] GetDbParametersForSellerAccounts(int fixedCount, List<string> sellerAccounts, out string inList)
        {
            int accountCount = sellerAccounts == null ? 0 : sellerAccounts.Count;
            DbParameter[] parameters = BaseViewModel.DbManager.GetDbParameters(fixedCount + accountCount);
            List<string> parameterNames = new List<string>();
            for (int i = 0; i < accountCount; i++)
            {
                parameters[fixedCount + i].Value = sellerAccounts[i];
                parameterNames.Add("@p" + (fixedCount + i + 1));
            }

            inList = string.Join(", ", parameterNames);
            return parameters;
        }

        /// <summary>
        /// Counts the non-archived items of one content type in each folder and returns a map from
        /// FolderID to that count. Folders with no matching items do not appear in the map.
        /// </summary>
        internal static Dictionary<long, int> GetCountOfItemsInEachUserDefinedFolder(ContentTypeEnum contentType, SiteCodeType? siteCode, string eBayUserID)
        {
            if (contentType == ContentTypeEnum.SL)
            {
                //eBay Sales must be handled differently because we need to join Transactions 
                //also to the folder content.
                return GetCountOfTransactionsInEachUserDefinedFolder(siteCode, eBayUserID);
            }

            string tableNm;
            string idColumnNm;
            // LT counts join the ListingTemplates table on ListingTemplateID. Every other type
            // except SL joins the Listing table on ListingID.
            if(contentType == ContentTypeEnum.LT)
            {
                tableNm = TableNamesEnum.ListingTemplates.ToString();
                idColumnNm = "ListingTemplateID";
            }
            else
            {
                tableNm = TableNamesEnum.Listing.ToString();
                idColumnNm = "ListingID";
            }

            string sql = "SELECT fc.FolderID, COUNT(*) FROM " + TableNamesEnum.FolderContents + " fc INNER JOIN " + tableNm + 
                " l ON l." + idColumnNm + " = fc.ContentID WHERE fc.ContentType = @p1 AND l.IsArchived = 'false'" 
                + " GROUP BY fc.FolderID";
            DbParameter[] parameters = BaseViewModel.DbManager.GetDbParameters(1);
            parameters[0].Value = contentType.ToString();

            // The site and seller filters change the query only for LI and LT. For any other type
            // the default query and its single @p1 parameter are used, and the filters are
            // ignored. The seller filter uses the list returned by GetAllSellerAccountsOldOrNew
            // for the given user, so the count covers every account in that list, not only the ID
            // passed in.
            if (siteCode != null || !string.IsNullOrWhiteSpace(eBayUserID))
            {
                if (contentType == ContentTypeEnum.LI || contentType == ContentTypeEnum.LT)
                {
                    if (siteCode != null)
                    {
                        if (!string.IsNullOrWhiteSpace(eBayUserID))
                        {
                            List<string> allEbayAccounts = BLManager.GetAllSellerAccountsOldOrNew(eBayUserID);
                            string accounts;
                            parameters = GetDbParametersForSellerAccounts(2, allEbayAccounts, out accounts);
                            sql = "SELECT fc.FolderID, COUNT(*) FROM " + TableNamesEnum.FolderContents + " fc INNER JOIN " + tableNm +
                            " l ON l." + idColumnNm + " = fc.ContentID WHERE fc.ContentType = @p1 AND l.Site = @p2 AND l.eBayUserID IN (" +
                                accounts + ") AND l.IsArchived = 'false' GROUP BY fc.FolderID";
                            // GetDbParametersForSellerAccounts fills only the account slots, so
                            // the content type and site are placed in slots 0 and 1 here, matching
                            // @p1 and @p2.
                            parameters[0].Value = contentType.ToString();
                            parameters[1].Value = siteCode.ToString();
                        }
                        else
                        {
                            sql = "SELECT fc.FolderID, COUNT(*) FROM " + TableNamesEnum.FolderContents + " fc INNER JOIN " + tableNm +
                            " l ON l." + idColumnNm + " = fc.ContentID WHERE fc.ContentType = @p1 AND l.Site = @p2 AND l.IsArchived = 'false' GROUP BY fc.FolderID";
                            parameters = BaseViewModel.DbManager.GetDbParameters(2);
                            parameters[0].Value = contentType.ToString();
                            parameters[1].Value = siteCode.ToString();
                        }
                    }
                    else
                    {
                        List<string> allEbayAccounts = BLManager.GetAllSellerAccountsOldOrNew(eBayUserID);
                        string accounts;
                        parameters = GetDbParametersForSellerAccounts(1, allEbayAccounts, out accounts);
                        //Implies only user ID is specified
                        sql = "SELECT fc.FolderID, COUNT(*) FROM " + TableNamesEnum.FolderContents + " fc INNER JOIN " + tableNm +
                            " l ON l." + idColumnNm + " = fc.ContentID WHERE fc.ContentType = @p1 AND l.eBayUserID IN (" +
                            accounts + ") AND l.IsArchived = 'false' GROUP BY fc.FolderID";
                        parameters[0].Value = contentType.ToString();
                    }
                }
            }

            DataTable countTable = BaseViewModel.DbManager.ExecuteSelectSQL(sql, parameters);

            Dictionary<long, int> returnMap = new Dictionary<long, int>();
            // GROUP BY yields one row per FolderID, so Add never meets a duplicate key. Column 0
            // is the folder ID and column 1 is the count.
            foreach (DataRow r in countTable.Rows)
            {
                long folderId = Convert.ToInt64(r[0]);
                int count = Convert.ToInt32(r[1]);

                returnMap.Add(folderId, count);
            }

            return returnMap;
        }

        /// <summary>
        /// Sales are counted through a join: folder content IDs are matched to transaction
        /// OrderLineItemIDs, and each transaction is joined to its order. The archive, site and
        /// seller filters are therefore applied to the order rather than to the line item. The
        /// seller filter covers every account returned by GetAllSellerAccountsOldOrNew for the
        /// given user.
        /// </summary>
        internal static Dictionary<long, int> GetCountOfTransactionsInEachUserDefinedFolder(SiteCodeType? siteCode, string eBayUserID)
        {
            ContentTypeEnum contentType = ContentTypeEnum.SL;
            string sql = "SELECT fc.FolderID, COUNT(*) FROM " + TableNamesEnum.FolderContents + " fc INNER JOIN " +
                TableNamesEnum.Transactions + " t ON t.OrderLineItemID = fc.ContentID INNER JOIN " +
                TableNamesEnum.Orders + " o ON o.OrderID = t.OrderID WHERE fc.ContentType = @p1 AND o.IsArchived = 'false' GROUP BY fc.FolderID";
            DbParameter[] parameters = BaseViewModel.DbManager.GetDbParameters(1);
            parameters[0].Value = contentType.ToString();

            if (siteCode != null)
            {
                if (!string.IsNullOrWhiteSpace(eBayUserID))
                {
                    List<string> allEbayAccounts = BLManager.GetAllSellerAccountsOldOrNew(eBayUserID);
                    string accounts;
                    parameters = GetDbParametersForSellerAccounts(2, allEbayAccounts, out accounts);
                    sql = "SELECT fc.FolderID, COUNT(*) FROM " + TableNamesEnum.FolderContents + " fc INNER JOIN " +
                        TableNamesEnum.Transactions + " t ON t.OrderLineItemID = fc.ContentID INNER JOIN " +
                        TableNamesEnum.Orders + " o ON o.OrderID = t.OrderID WHERE fc.ContentType = @p1 AND o.SiteID = @p2 AND o.SellerUserID IN (" +
                        accounts + ") AND o.IsArchived = 'false' GROUP BY fc.FolderID";
                    parameters[0].Value = contentType.ToString();
                    parameters[1].Value = siteCode.ToString();
                }
                else
                {
                    sql = "SELECT fc.FolderID, COUNT(*) FROM " + TableNamesEnum.FolderContents + " fc INNER JOIN " +
                        TableNamesEnum.Transactions + " t ON t.OrderLineItemID = fc.ContentID INNER JOIN " +
                        TableNamesEnum.Orders + " o ON o.OrderID = t.OrderID WHERE fc.ContentType = @p1 AND o.SiteID = @p2 AND o.IsArchived = 'false' GROUP BY fc.FolderID";
                    parameters = BaseViewModel.DbManager.GetDbParameters(2);
                    parameters[0].Value = contentType.ToString();
                    parameters[1].Value = siteCode.ToString();
                }
            }
            else
            {
                // With neither a site nor a user ID, the original unfiltered query is kept and
                // only its parameters are rebuilt.
                if (!string.IsNullOrWhiteSpace(eBayUserID))
                {
                    List<string> allEbayAccounts = BLManager.GetAllSellerAccountsOldOrNew(eBayUserID);
                    string accounts;
                    parameters = GetDbParametersForSellerAccounts(1, allEbayAccounts, out accounts);
                    //Implies only user ID is specified
                    sql = "SELECT fc.FolderID, COUNT(*) FROM " + TableNamesEnum.FolderContents + " fc INNER JOIN " +
                        TableNamesEnum.Transactions + " t ON t.OrderLineItemID = fc.ContentID INNER JOIN " +
                        TableNamesEnum.Orders + " o ON o.OrderID = t.OrderID WHERE fc.ContentType = @p1 AND o.SellerUserID IN (" +
                        accounts + ") AND o.IsArchived = 'false' GROUP BY fc.FolderID";
                    parameters[0].Value = contentType.ToString();
                }
                else
                {
                    parameters = BaseViewModel.DbManager.GetDbParameters(1);
                    parameters[0].Value = contentType.ToString();
                }
            }

            DataTable countTable = BaseViewModel.DbManager.ExecuteSelectSQL(sql, parameters);

            Dictionary<long, int> returnMap = new Dictionary<long, int>();
            foreach (DataRow r in countTable.Rows)
            {
                long folderId = Convert.ToInt64(r[0]);
                int count = Convert.ToInt32(r[1]);

                returnMap.Add(folderId, count);
            }

            return returnMap;
        }

        /// <summary>
        /// Amazon sales follow the same pattern: folder content IDs are joined to order item IDs,
        /// and each item to its order, for the archive, marketplace and seller filters. Unlike the
        /// eBay version, the seller is compared with a single equality against sellerId, with no
        /// account expansion.
        /// </summary>
        internal static Dictionary<long, int> GetCountOfAmznTransactionsInEachUserDefinedFolder(string marketplaceId, string sellerId)
        {
            ContentTypeEnum contentType = ContentTypeEnum.AMZNSL;
            string sql = "SELECT fc.FolderID, COUNT(*) FROM " + TableNamesEnum.FolderContents + " fc INNER JOIN " +
                TableNamesEnum.AmznOrderItem + " t ON t.AmznOrderItemId = fc.ContentID INNER JOIN " +
                TableNamesEnum.AmznOrder + " o ON o.AmazonOrderId = t.AmazonOrderId WHERE fc.ContentType = @p1 AND o.IsArchived = 'false' GROUP BY fc.FolderID";
            DbParameter[] parameters = BaseViewModel.DbManager.GetDbParameters(1);
            parameters[0].Value = contentType.ToString();

            // Only a null marketplaceId skips the marketplace filter. An empty string is still
            // bound as @p2 and filters on that value, while sellerId is skipped when blank or
            // whitespace.
            if (marketplaceId != null)
            {
                if (!string.IsNullOrWhiteSpace(sellerId))
                {
                    sql = "SELECT fc.FolderID, COUNT(*) FROM " + TableNamesEnum.FolderContents + " fc INNER JOIN " +
                       TableNamesEnum.AmznOrderItem + " t ON t.AmznOrderItemId = fc.ContentID INNER JOIN " +
                       TableNamesEnum.AmznOrder + " o ON o.AmazonOrderId = t.AmazonOrderId WHERE fc.ContentType = @p1 AND o.MarketplaceId = @p2 AND o.SellerId = @p3 AND o.IsArchived = 'false' GROUP BY fc.FolderID";
                    parameters = BaseViewModel.DbManager.GetDbParameters(3);
                    parameters[0].Value = contentType.ToString();
                    parameters[1].Value = marketplaceId.ToString();
                    parameters[2].Value = sellerId;
                }
                else
                {
                    sql = "SELECT fc.FolderID, COUNT(*) FROM " + TableNamesEnum.FolderContents + " fc INNER JOIN " +
                        TableNamesEnum.AmznOrderItem + " t ON t.AmznOrderItemId = fc.ContentID INNER JOIN " +
                        TableNamesEnum.AmznOrder + " o ON o.AmazonOrderId = t.AmazonOrderId WHERE fc.ContentType = @p1 AND o.MarketplaceId = @p2 AND o.IsArchived = 'false' GROUP BY fc.FolderID";
                    parameters = BaseViewModel.DbManager.GetDbParameters(2);
                    parameters[0].Value = contentType.ToString();
                    parameters[1].Value = marketplaceId.ToString();
                }
            }
            else
            {
                if (!string.IsNullOrWhiteSpace(sellerId))
                {
                    //Implies only user ID is specified
                    sql = "SELECT fc.FolderID, COUNT(*) FROM " + TableNamesEnum.FolderContents + " fc INNER JOIN " +
                        TableNamesEnum.AmznOrderItem + " t ON t.AmznOrderItemId = fc.ContentID INNER JOIN " +
                        TableNamesEnum.AmznOrder + " o ON o.AmazonOrderId = t.AmazonOrderId WHERE fc.ContentType = @p1 AND o.SellerId = @p2 AND o.IsArchived = 'false' GROUP BY fc.FolderID";
                    parameters = BaseViewModel.DbManager.GetDbParameters(2);
                    parameters[0].Value = contentType.ToString();
                    parameters[1].Value = sellerId;
                }
                else
                {
                    parameters = BaseViewModel.DbManager.GetDbParameters(1);
                    parameters[0].Value = contentType.ToString();
                }
            }

            DataTable countTable = BaseViewModel.DbManager.ExecuteSelectSQL(sql, parameters);

            Dictionary<long, int> returnMap = new Dictionary<long, int>();
            foreach (DataRow r in countTable.Rows)
            {
                long folderId = Convert.ToInt64(r[0]);
                int count = Convert.ToInt32(r[1]);

                returnMap.Add(folderId, count);
            }

            return returnMap;
        }

        /// <summary>
        /// Produces the HTML description sent for a listing. It sets defaults for units and
        /// measurements, then either returns the raw description or fills the listing's ad
        /// template, replacing built-in tags, product custom fields, pictures, user-defined tags
        /// and return-policy variables. On every path the logo block, when permitted, is appended
        /// and a version comment is put in front.
        /// </summary>
        internal static string ExpandListingTemplate(BaseListingDataObject bldo, long productID)
        {
            string returnStr = string.Empty;
            // With no listing data, the result holds only the logo block and version comment when
            // the logo is permitted, and an empty string otherwise.
            if (bldo == null)
            {
                if (MainWindowViewModel.IsInsertionOfWLLogoPermitted && !MainWindowViewModel.HasSubscribedForNoLogo)
                {
                    returnStr = "<CENTER><a href='http://www.listing-tool.example' title='DordaNix - Home Page' target='_blank'><img src='http://www.listing-tool.example/images/PoweredByLogo.png' border='0' align='absbottom' alt='Powered by DordaNix' longdesc='DordaNix - The Ultimate eBay Listing Tool'/><br/>DordaNix - The Ultimate eBay Listing Tool</a></CENTER>";
                    return string.Format("<!-- DordaNix Version: {0} -->", MainWindowViewModel.Instance.AppVersionString) + returnStr;
                }
                else
                {
                    return returnStr;
                }
            }

            SiteCodeType siteCode = bldo.SiteID.Value;
            string userID = bldo.eBayUserID;
            long returnProfileID = 0;
            if (bldo.ReturnProfileID != null)
            {
                returnProfileID = bldo.ReturnProfileID.Value;
            }
            string lstgTitle = bldo.Title;
            string lstgSubTitle = bldo.SubTitle;
            string lstgSKU = bldo.SKU;
            string lstgMeasurement = bldo.MeasurementSystem.ToString();
            // If the measurement system text is blank, it defaults from the site: English for the
            // US and eBay Motors sites, Metric for all others.
            if (string.IsNullOrWhiteSpace(lstgMeasurement))
            {
                if (siteCode == SiteCodeType.US || siteCode == SiteCodeType.eBayMotors)
                {
                    lstgMeasurement = Common.MeasurementSystemCodeType.English.ToString();
                }
                else
                {
                    lstgMeasurement = Common.MeasurementSystemCodeType.Metric.ToString();
                }
            }

            // Missing package sizes and weights are shown as "0" instead of leaving their tags
            // empty.
            string lstgPackageLength = "0";
            string lstgPackageWidth = "0";
            string lstgPackageDepth = "0";
            string lstgWeightMajor = "0";
            string lstgWeightMinor = "0";

            string dimUnit = string.Empty;
            string weightMajorUnit = string.Empty;
            string weightMinorUnit = string.Empty;
            if (lstgMeasurement.Equals(Common.MeasurementSystemCodeType.English.ToString()))
            {
                dimUnit = "in";
                weightMajorUnit = "lbs";
                weightMinorUnit = "oz";
            }
            else
            {
                dimUnit = "cm";
                weightMajorUnit = "kg";
                weightMinorUnit = "gm";
            }

            if (bldo.PackageLength != null)
            {
                lstgPackageLength = bldo.PackageLength.Value.ToString();
            }
            if (bldo.PackageWidth != null)
            {
                lstgPackageWidth = bldo.PackageWidth.Value.ToString();
            }
            if (bldo.PackageHeight != null)
            {
                lstgPackageDepth = bldo.PackageHeight.Value.ToString();
            }

            if (bldo.WeightMajor != null)
            {
                lstgWeightMajor = bldo.WeightMajor.Value.ToString();
            }
            if (bldo.WeightMinor != null)
            {
                lstgWeightMinor = bldo.WeightMinor.Value.ToString();
            }

            bool includeDim = false;
            bool includeWeightMinor = false;

            if(includeDim)
            {
                lstgPackageLength = lstgPackageLength + " " + dimUnit;
                lstgPackageWidth = lstgPackageWidth + " " + dimUnit;
                lstgPackageDepth = lstgPackageDepth + " " + dimUnit;
            }

            //Remove digits after the decimal
            int indexOfPt = lstgWeightMajor.IndexOf(".");
            if(indexOfPt>=0)
            {
                lstgWeightMajor = lstgWeightMajor.Substring(0, indexOfPt);
            }

            // The major weight has already lost its decimal digits at this point. Example: English
            // units with WeightMajor 2.75 and WeightMinor 4 give "2 lbs 4 oz"; Metric with 1.5 and
            // 200 give "1 kg 200 gm".
            string formattedWeight = lstgWeightMajor + " " + weightMajorUnit + " "
                                    + lstgWeightMinor + " " + weightMinorUnit;

            if(includeWeightMinor)
            {
                lstgWeightMajor = lstgWeightMajor + " " + weightMajorUnit;
                lstgWeightMinor = lstgWeightMinor + " " + weightMinorUnit;
            }

            // The description is kept in returnStr so that, when there is no usable ad template,
            // it becomes the output on its own.
            returnStr = bldo.Description;

            string adTemplateHTML = string.Empty;
            if (bldo.AdTemplateID != null)
            {
                adTemplateHTML = GetAdTemplateHtmlContent(bldo.AdTemplateID.Value);
            }

            // A missing template ID and a template whose HTML is blank are treated the same way,
            // and the plain description is returned.
            if (string.IsNullOrWhiteSpace(adTemplateHTML))
            {
                if (MainWindowViewModel.IsInsertionOfWLLogoPermitted && !MainWindowViewModel.HasSubscribedForNoLogo)
                {
                    returnStr += "<CENTER><a href='http://www.listing-tool.example' title='DordaNix - Home Page' target='_blank'><img src='http://www.listing-tool.example/images/PoweredByLogo.png' border='0' align='absbottom' alt='Powered by DordaNix' longdesc='DordaNix - The Ultimate eBay Listing Tool'/><br/>DordaNix - The Ultimate eBay Listing Tool</a></CENTER>";
                    return string.Format("<!-- DordaNix Version: {0} -->", MainWindowViewModel.Instance.AppVersionString) + returnStr;
                }
                else
                {
                    return returnStr;
                }
            }

            string businessName = string.Empty;
            // The business name comes from the first seller-account row for the listing's user ID.
            // It falls back to an empty string when there is no row or the column is null.
            DataTable sellerAccount = DbManager.GetSellerAccountByUserID(userID);
            if (sellerAccount != null && sellerAccount.Rows.Count > 0)
            {
                businessName = sellerAccount.Rows[0]["BusinessName"] as string;
                if (businessName == null)
                {
                    businessName = string.Empty;
                }
            }

            adTemplateHTML = adTemplateHTML.Replace("[[Title]]", GetTagReplacementString("Title", lstgTitle));
            adTemplateHTML = adTemplateHTML.Replace("[[SubTitle]]", GetTagReplacementString("SubTitle", lstgSubTitle));
            // The description is inserted before the custom-field, picture and user-defined tag
            // passes run over the whole HTML. Any such tags inside the description text are
            // therefore expanded as well.
            adTemplateHTML = adTemplateHTML.Replace("[[Description]]", GetTagReplacementString("Description", returnStr));
            adTemplateHTML = adTemplateHTML.Replace("[[BusName]]", GetTagReplacementString("BusName", businessName));
            adTemplateHTML = adTemplateHTML.Replace("[[SKU]]", GetTagReplacementString("SKU", lstgSKU));
            adTemplateHTML = adTemplateHTML.Replace("[[PackageLength]]", GetTagReplacementString("PackageLength", lstgPackageLength));
            adTemplateHTML = adTemplateHTML.Replace("[[PackageWidth]]", GetTagReplacementString("PackageWidth", lstgPackageWidth));
            adTemplateHTML = adTemplateHTML.Replace("[[PackageDepth]]", GetTagReplacementString("PackageDepth", lstgPackageDepth));
            adTemplateHTML = adTemplateHTML.Replace("[[WeightMajor]]", GetTagReplacementString("WeightMajor", lstgWeightMajor));
            adTemplateHTML = adTemplateHTML.Replace("[[WeightMinor]]", GetTagReplacementString("WeightMinor", lstgWeightMinor));
            adTemplateHTML = adTemplateHTML.Replace("[[FormattedWeight]]", GetTagReplacementString("FormattedWeight", formattedWeight));
            // A price is produced only for fixed-price listings. For other listing types the
            // [[FixedPrice]] tag is left in the HTML as written.
            double? price = (bldo.ListingType == ListingTypeCodeType.FixedPriceItem ? bldo.Price.Value : new double?());
            if (price != null)
            {
                adTemplateHTML = adTemplateHTML.Replace("[[FixedPrice]]", GetTagReplacementString("FixedPrice", price.Value.ToString()));
            }

            adTemplateHTML = ExpandProductCustomFields(adTemplateHTML, bldo.GetCFNamesAndValues());
            adTemplateHTML = ExpandAllPictures(productID, adTemplateHTML);

            //Handle user defined ad template tags
            DataTable adTemplateTags = BaseViewModel.DbManager.GetAllUserDefinedAdTemplateTags();
            // User-defined tags are replaced in the order the table returns them, each written as
            // [[TagName]] and swapped for its HTMLContent.
            foreach (DataRow dr in adTemplateTags.Rows)
            {
                string tagName = dr["TagName"] as string;
                string swapValue = dr["HTMLContent"] as string;
                adTemplateHTML = adTemplateHTML.Replace(string.Format("[[{0}]]", tagName), GetTagReplacementString(tagName, swapValue));
            }

            returnStr = adTemplateHTML;

            // Return-policy variables are expanded only when the listing has a return profile ID
            // greater than zero; null counts as 0.
            if (returnProfileID > 0)
            {
                returnStr = ExpandReturnPolicyVariables(siteCode, userID, returnProfileID, returnStr);
            }

            // The logo block is appended after the template content, and the version comment is
            // put in front of the whole result.
            if (MainWindowViewModel.IsInsertionOfWLLogoPermitted && !MainWindowViewModel.HasSubscribedForNoLogo)
            {
                returnStr += "<CENTER><a href='http://www.listing-tool.example' title='DordaNix - Home Page' target='_blank'><img src='http://www.listing-tool.example/images/PoweredByLogo.png' border='0' align='absbottom' alt='Powered by DordaNix' longdesc='DordaNix - The Ultimate eBay Listing Tool'/><br/>DordaNix - The Ultimate eBay Listing Tool</a></CENTER>";
                return string.Format("<!-- DordaNix Version: {0} -->", MainWindowViewModel.Instance.AppVersionString) + returnStr;
            }
            else
            {
                return returnStr;
            }
        }

        /// <summary>
        /// Looks up the minimum subscription level needed for the feature and names it in the
        /// message. A feature that is missing from the map makes the dictionary indexer throw
        /// KeyNotFoundException.
        /// </summary>
        internal static ErrorMessageType GetErrorMessageForMinimumSubscriptionLevelRequired(FeatureIDEnum forFeatureID)
        {
            SubscriptionLevelEnum subs = mapOfMinSubscriptionLevelNeededByFeatureID[forFeatureID];
            return new ErrorMessageType (string.Format("To use this feature, you must have at least {0} subscription level. To upgrade, please login to your account on http://www.listing-tool.example", subs.ToString()));
        }

        /// <summary>
        /// Measures how much the product descriptions would shrink if compressed and
        /// writes the resulting ratio to the console. Nothing is saved.
        /// </summary>
        internal static void CompressProductDescriptions()
        {
            string sql = "SELECT TOP 5000 * FROM ProductsDescription WHERE IsCompressed IS NULL OR IsCompressed = 'false'";
            DataTable descriptions = BaseViewModel.DbManager.ExecuteSelectSQL(sql);
            long sumRawLength = 0;
            long sumCompressedLength = 0;

            foreach (DataRow row in descriptions.Rows)
            {
                // A null or blank description counts as length 0, and so does a blank compression
                // result, so neither throws or skews the sums.
                string raw = Convert.ToString(row["Description"]);
                if (string.IsNullOrWhiteSpace(raw))
                {
                    raw = string.Empty;
                }

                string compressedString = Common.UtilsType.CompressString(raw);
                if (string.IsNullOrWhiteSpace(compressedString))
                {
                    compressedString = string.Empty;
                }

                sumRawLength += raw.Length;
                sumCompressedLength += compressedString.Length;
            }
            if (sumRawLength > 0)
            {
                // The ratio is compressed length over raw length, shown as a whole percentage;
                // e.g. 3,000 compressed characters for 12,000 raw characters prints "25%". Nothing
                // is printed when every description was empty.
                Console.WriteLine("Compressed size is: " + Math.Round(((double)sumCompressedLength / (double)sumRawLength) * 100, 0) + "%");
            }
        }

        /// <summary>
        /// This method creates a duplicate of the specified Listing and also duplicates the corresponding product. The duplicates
        /// created are for AutoList.
        /// </summary>
        /// <param name="originalListingID"></param>
        internal static void DuplicateSpecifiedListingForAutoList(long originalListingID)
        {
            // The method stops without doing anything when the listing is missing, is not marked
            // AutoList, or already has a positive AutoListedID. That last check means each
            // original listing is duplicated at most once.
            DataTable dt = DbManager.GetListingByListingID(originalListingID);
            if(dt==null)
            {
                return;
            }

            if(dt.Rows.Count==0)
            {
                return;
            }

            try
            {
                DataRow dr = dt.Rows[0];
                bool autoList = Convert.ToBoolean(dr["AutoList"]);
                if (!autoList)
                {
                    return;
                }

                long autoListedID = 0;
                if (dr["AutoListedID"] != System.DBNull.Value)
                {
                    autoListedID = Convert.ToInt64(dr["AutoListedID"]);
                }

                if (autoListedID > 0)
                {
                    //Relax. Already taken care of
                    return;
                }

                long originalProductID = Convert.ToInt64(dr["ProductID"]);
                // The product is duplicated first because the new listing is created against
                // duplicateProductID.
                long duplicateProductID = DuplicateProductWithoutPictures(originalProductID, false, false, false, false, false);
                long duplicateListingID = BLManager.DuplicateListing(dr, duplicateProductID, true);

                //Now make the inter-connection of listings
                DbManager.SetAutoListedIDForListing(originalListingID, duplicateListingID);

                // Listing-specific child data is copied only after the two listings are linked.
                // Once the link exists, any later call for this original listing returns at the
                // AutoListedID check, even if one of these copies fails.
                BLManager.DuplicateListingShippingCostsOverride(originalListingID, duplicateListingID);
                BLManager.DuplicateListingCompatibilities(originalListingID, duplicateListingID);
                BLManager.DuplicateListingItemSpecifics(originalListingID, duplicateListingID);
                BLManager.DuplicateListingVariations(originalListingID, duplicateListingID);
                BLManager.DuplicateListingVariationPictures(originalListingID, duplicateListingID);
                BLManager.DuplicateListingRules(originalListingID, duplicateListingID);
                BLManager.DuplicateListingFolders(originalListingID, duplicateListingID);
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
