/*
 * Reads and writes listing, promotion, product and business-policy rows through SQL built as
 * strings, with parameter values bound through GetDbParameters and run by ExecuteSelectSQL or
 * ExecuteSQL. Its three kinds of queries are lookups, duplicate detection and archiving, and
 * single-column updates. Duplicate detection finds listings that share a Title, a product SKU, or
 * both. The matching Archive methods then mark every non-active listing in such a group that ended
 * before the group's latest end time. SaveListing turns an API item into data objects, and
 * SaveListingDataObject writes them in a fixed parent-then-child order under a shared lock on one
 * connection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using eBayAPIManager;
using eBayAPIManager.ebaySvc;
using System.Data.SqlClient;
using Common;
using Common.DataObject;
using Main.DataObject;
using System.Linq;

namespace Main.DatabaseManager
{
    public abstract partial class BaseSQLServerDatabaseManagerType
    {
        #region Picture Hosting Provider methods
        internal DataTable GetAllVariationPicturesForListingID(long listingID)
        {
            // Both tables get an alias from GetTablePrefix, and the join and filter refer to the
            // tables only through those aliases, so the same helper must produce both names.
            String listingVariationPicturesTableName = GetTablePrefix(TableNamesEnum.ListingVariationPictures);
            String picturesTableName = GetTablePrefix(TableNamesEnum.Pictures);
            String sql = "SELECT * FROM " + TableNamesEnum.ListingVariationPictures + " " + listingVariationPicturesTableName +
                         " INNER JOIN " + TableNamesEnum.Pictures + " " + picturesTableName + " ON " + picturesTableName + ".PictureID = " + listingVariationPicturesTableName + ".PictureID" +
                         " WHERE " + listingVariationPicturesTableName + ".ListingID = @p1";

            // The single placeholder @p1 binds to dbParams[0]; the join returns each
            // variation-picture row together with its picture row's columns.
            DbParameter[] dbParams = GetDbParameters(1);
            dbParams[0].Value = listingID;

            return ExecuteSelectSQL(sql, dbParams);
        }
        #endregion

        ////////////////Promotional methods
        internal DataTable GetPromotionsByID(string eBayUserID, long promotionalSaleID)
        {
            // A promotion is only found when both the seller ID and the sale ID match.
            string sql = "SELECT * FROM " + TableNamesEnum.Promotions + " WHERE eBayUserID = @p1 AND PromotionalSaleID = @p2";

            DbParameter[] dbParams = GetDbParameters(2);
            dbParams[0].Value = eBayUserID;
            dbParams[1].Value = promotionalSaleID;

            return ExecuteSelectSQL(sql, dbParams);
        }

        internal DataTable GetAllPromotions(string eBayUserID, bool includeDeleted = true)
        {
            // The WHERE keyword is written up front, so some condition must always follow it; the
            // else branch adds " 1 = 1" when no filter applies.
            string sql = "SELECT * FROM " + TableNamesEnum.Promotions + " WHERE";

            // Counts the filters first so the parameter array has exactly one slot per placeholder
            // before any SQL is appended.
            int numParams = 0;
            if (!string.IsNullOrWhiteSpace(eBayUserID))
                numParams++;
            if (!includeDeleted)
                numParams++;

            DbParameter[] dbParams = GetDbParameters(numParams);

            if (numParams > 0)
            {
                int paramIndex = 0;
                if (!string.IsNullOrWhiteSpace(eBayUserID))
                {
                    // Placeholders are numbered paramIndex + 1, so @p1 always binds to dbParams[0]
                    // whichever filter comes first. With a blank user ID and includeDeleted false,
                    // the clause is " Status != @p1"; with both filters it is " eBayUserID = @p1
                    // AND Status != @p2".
                    sql += " eBayUserID = @p" + (paramIndex + 1);
                    dbParams[paramIndex++].Value = eBayUserID;
                }
                if (!includeDeleted)
                {
                    if (paramIndex > 0)
                        sql += " AND";
                    sql += " Status != @p" + (paramIndex + 1);
                    // Status is compared as the enum's name string, so the column has to hold that
                    // text form.
                    dbParams[paramIndex++].Value = PromotionalSaleStatusCodeType.Deleted.ToString();
                }
            }
            else
            {
                sql += " 1 = 1";
            }

            sql += " ORDER BY PromotionalSaleName";

            return ExecuteSelectSQL(sql, dbParams);
        }

        internal DataTable GetAllPromotedListingsByID(string eBayUserID, long promotionalSaleID)
        {
            // This returns the listings attached to one promotion, keyed by seller and sale ID in
            // the same way as GetPromotionsByID.
            string sql = "SELECT * FROM " + TableNamesEnum.PromotedListings+ " WHERE eBayUserID = @p1 AND PromotionalSaleID = @p2";

            DbParameter[] dbParams = GetDbParameters(2);
            dbParams[0].Value = eBayUserID;
            dbParams[1].Value = promotionalSaleID;

            return ExecuteSelectSQL(sql, dbParams);
        }

        internal DataTable GetPromotionalSaleForItemID(string eBayItemID)
        {
            // The lookup goes from an item back to its promoted-listing rows; an item with no
            // promotion yields an empty table.
            string sql = "SELECT * FROM " + TableNamesEnum.PromotedListings + " WHERE eBayItemID = @p1";

            DbParameter[] dbParams = GetDbParameters(1);
            dbParams[0].Value = eBayItemID;

            return ExecuteSelectSQL(sql, dbParams);
        }

        internal DataTable GetPromotionalSaleForItemIDs(List<string> eBayItemIDs)
        {
            // The item IDs are written straight into the IN list as comma-separated text from
            // UtilsType.CollectionToCSV, so no parameters are bound for this query.
            string strItemIDs = UtilsType.CollectionToCSV(eBayItemIDs, true);
            string sql = "SELECT * FROM " + TableNamesEnum.PromotedListings + " WHERE eBayItemID IN (" + strItemIDs +
                         ")";

            return ExecuteSelectSQL(sql);
        }

        internal int ArchiveAllListingsMatchingTitle(string title, DbConnection dbConnection, DbTransaction dbTransaction)
        {
            // A blank title returns -1 without touching the database, which tells callers apart
            // from an ExecuteSQL result.
            if (String.IsNullOrWhiteSpace(title))
                return -1;

            // Among listings with this title, the ones archived are those that ended before the
            // latest EndTime for the title and are not Active. For example, with end times 10, 20
            // and 30, the rows ending at 10 and 20 are archived if inactive, and the row ending at
            // 30 is left alone.
            String sql = "UPDATE l SET l.IsArchived = 'true' " + 
                         "FROM Listing l WHERE l.Title = @p1 " +
                         "AND l.EndTime < (SELECT MAX(l.EndTime) FROM Listing l WHERE l.Title = @p2) AND l.ListingStatus != '" + ListingStatusCodeType.Active + "'";

            // The title appears twice in the SQL, as @p1 and @p2, and each placeholder needs its
            // own parameter even though both values are the same.
            DbParameter[] dbParams = GetDbParameters(2);
            dbParams[0].Value = title;
            dbParams[1].Value = title;
            
            return ExecuteSQL(sql, dbParams, dbConnection, dbTransaction);            
        }
        
        internal int ArchiveAllListingsMatchingSKU(string sku, DbConnection dbConnection, DbTransaction dbTransaction)
        {
            if (String.IsNullOrWhiteSpace(sku))
                return -1;

            // This works like the title version but groups listings by the SKU of their joined
            // product. A listing whose ProductID has no matching Products row drops out of both
            // the update and the MAX subquery.
            String sql = "UPDATE l SET l.IsArchived = 'true' " +
                         "FROM Listing l INNER JOIN Products p ON p.ProductID = l.ProductID WHERE p.SKU = @p1 " + 
                         "AND l.EndTime < (SELECT MAX(l.EndTime) FROM Listing l INNER JOIN Products p ON p.ProductID = l.ProductID WHERE p.SKU = @p2) AND l.ListingStatus != '" + ListingStatusCodeType.Active + "'";

            DbParameter[] dbParams = GetDbParameters(2);
            dbParams[0].Value = sku;
            dbParams[1].Value = sku;

            return ExecuteSQL(sql, dbParams, dbConnection, dbTransaction);
        }
        
        internal int ArchiveAllListingsMatchingTitleAndSKU(string title, String sku, DbConnection dbConnection, DbTransaction dbTransaction)
        {
            // Only the title is required. A blank SKU selects the branch that matches products
            // whose SKU IS NULL, because comparing with = NULL would match nothing.
            if (String.IsNullOrWhiteSpace(title))
                return -1;
            
            String sql = null;
            DbParameter[] dbParams = null;
            if (String.IsNullOrWhiteSpace(sku))
            {
                // In this branch, the group is listings with the same title whose products have no
                // SKU, and only two parameters are bound.
                sql = "UPDATE l SET l.IsArchived = 'true' " +
                      "FROM Listing l INNER JOIN Products p ON p.ProductID = l.ProductID WHERE l.Title = @p1 AND p.SKU IS NULL " +
                      "AND l.EndTime < (SELECT MAX(l.EndTime) FROM Listing l INNER JOIN Products p ON p.ProductID = l.ProductID WHERE l.Title = @p2 AND p.SKU IS NULL) AND l.ListingStatus != '" +
                      ListingStatusCodeType.Active + "'";

                dbParams = GetDbParameters(2);
                dbParams[0].Value = title;
                dbParams[1].Value = title;
            }
            else
            {
                // Here the group is the exact title-and-SKU pair, and the four placeholders bind
                // title, sku, title, sku in that order.
                sql = "UPDATE l SET l.IsArchived = 'true' " + 
                      "FROM Listing l INNER JOIN Products p ON p.ProductID = l.ProductID WHERE l.Title = @p1 AND p.SKU = @p2 " +
                      "AND l.EndTime < (SELECT MAX(l.EndTime) FROM Listing l INNER JOIN Products p ON p.ProductID = l.ProductID WHERE l.Title = @p3 AND p.SKU = @p4) AND l.ListingStatus != '" + ListingStatusCodeType.Active + "'";

                dbParams = GetDbParameters(4);
                dbParams[0].Value = title;
                dbParams[1].Value = sku;
                dbParams[2].Value = title;
                dbParams[3].Value = sku;
            }

            return ExecuteSQL(sql, dbParams, dbConnection, dbTransaction);
        }

        internal DataTable GetAllListingsWithRepeatingTitle(DbConnection dbConnection, DbTransaction dbTransaction)
        {
            // This returns the item ID of every listing whose Title occurs more than once in
            // Listing, including the newest one in each group. It gives the candidate set that the
            // title archiving method works on.
            string sql = "SELECT eBayItemID FROM " + TableNamesEnum.Listing + 
                         " WHERE Title IN (SELECT Title FROM " + TableNamesEnum.Listing + " GROUP BY Title HAVING COUNT(*) > 1)";

            return ExecuteSelectSQL(sql, null, dbConnection, dbTransaction);
        }

        internal DataTable GetAllListingsRepeatingSKU(DbConnection dbConnection, DbTransaction dbTransaction)
        {
            // SKUs are counted over the Listing-to-Products join, so a SKU counts as repeated when
            // more than one listing uses it, even through different product rows. A NULL SKU forms
            // its own group, but the outer IN never matches NULL, so listings without a SKU are
            // never returned.
            string sql = "SELECT eBayItemID FROM " + TableNamesEnum.Listing +
                         " WHERE ProductID IN (SELECT ProductID FROM " + TableNamesEnum.Products + 
                         " WHERE SKU IN (SELECT p.SKU FROM " + TableNamesEnum.Listing + " l INNER JOIN " +
                         TableNamesEnum.Products + " p ON p.ProductID = l.ProductID GROUP BY p.SKU HAVING COUNT(*) > 1))";

            return ExecuteSelectSQL(sql, null, dbConnection, dbTransaction);
        }

        internal DataTable GetAllListingsRepeatingTitleAndSKU(DbConnection dbConnection, DbTransaction dbTransaction)
        {
            // The first half finds listings whose title and non-null SKU pair occurs more than
            // once. The second half handles listings without a SKU, grouping them by title alone,
            // because p1.SKU = p.SKU is never true when both are NULL. UNION also removes any
            // repeated item IDs.
            string sql = "SELECT l.eBayItemID FROM Listing l INNER JOIN Products p ON p.ProductID = l.ProductID " + 
                "WHERE EXISTS (" +
                     "SELECT 1 FROM Listing l1 INNER JOIN Products p1 ON p1.ProductID = l1.ProductID " +
                     "WHERE l1.Title = l.Title AND p1.SKU = p.SKU GROUP BY l1.Title, p1.SKU HAVING COUNT(*) > 1) AND p.SKU IS NOT NULL " +
                "UNION " +
                "SELECT l.eBayItemID FROM Listing l INNER JOIN Products p ON p.ProductID = l.ProductID " +
                "WHERE EXISTS (SELECT 1 FROM Listing l1 INNER JOIN Products p1 ON p1.ProductID = l1.ProductID " +
                    "WHERE l1.Title = l.Title AND p1.SKU IS NULL GROUP BY l1.Title HAVING COUNT(*) > 1) AND p.SKU IS NULL";

            return ExecuteSelectSQL(sql, null, dbConnection, dbTransaction);
        }

        internal void UpdateGivenNameOfPaymentProfile(string eBayUserID, SiteCodeType siteCode, long profileID, string givenName, DbConnection dbConnection, DbTransaction dbTransaction)
        {
            // Motors profiles are stored under the US site, so the site is switched before
            // matching SiteID. Otherwise the update would find no row.
            if (siteCode == SiteCodeType.eBayMotors)
            {
                siteCode = SiteCodeType.US;
            }

            // SiteID is compared with the enum name from siteCode.ToString(), and the row is
            // identified by seller, site and profile ID together.
            string sql = "UPDATE " + TableNamesEnum.eBayPaymentProfiles + " SET GivenName = @p1 " +
                         "WHERE eBayUserID = @p2 AND SiteID = @p3 AND ProfileID = @p4";

            DbParameter[] dbParams = GetDbParameters(4);
            dbParams[0].Value = givenName;
            dbParams[1].Value = eBayUserID;
            dbParams[2].Value = siteCode.ToString();
            dbParams[3].Value = profileID;

            // The result is ignored, so a call that matches no row finishes silently.
            ExecuteSQL(sql, dbParams, dbConnection, dbTransaction);
        }

        /// <summary>
        /// This matches the payment-profile version, but it runs without a caller-supplied
        /// connection or transaction.
        /// </summary>
        internal void UpdateGivenNameOfShippingProfile(string eBayUserID, SiteCodeType siteCode, long profileID, string givenName)
        {
            if (siteCode == SiteCodeType.eBayMotors)
            {
                siteCode = SiteCodeType.US;
            }

            string sql = "UPDATE " + TableNamesEnum.eBayShippingProfiles + " SET GivenName = @p1 " +
                         "WHERE eBayUserID = @p2 AND SiteID = @p3 AND ProfileID = @p4";

            DbParameter[] dbParams = GetDbParameters(4);
            dbParams[0].Value = givenName;
            dbParams[1].Value = eBayUserID;
            dbParams[2].Value = siteCode.ToString();
            dbParams[3].Value = profileID;

            ExecuteSQL(sql, dbParams);
        }

        /// <summary>
        /// This is the return-policy counterpart of the two methods above, with the same
        /// Motors-to-US mapping and parameter order.
        /// </summary>
        internal void UpdateGivenNameOfReturnPolicyProfile(string eBayUserID, SiteCodeType siteCode, long profileID, string givenName)
        {
            if (siteCode == SiteCodeType.eBayMotors)
            {
                siteCode = SiteCodeType.US;
            }

            string sql = "UPDATE " + TableNamesEnum.eBayReturnPolicyProfiles + " SET GivenName = @p1 " +
                         "WHERE eBayUserID = @p2 AND SiteID = @p3 AND ProfileID = @p4";

            DbParameter[] dbParams = GetDbParameters(4);
            dbParams[0].Value = givenName;
            dbParams[1].Value = eBayUserID;
            dbParams[2].Value = siteCode.ToString();
            dbParams[3].Value = profileID;

            ExecuteSQL(sql, dbParams);
        }

        internal void DeleteProduct(long productID)
        {
            //Get the Product info
            DataTable productTable = GetProductByID(productID);
            // A product ID that is not found makes the whole method a no-op, including the
            // relinking step.
            if (productTable == null)
                return;

            if (productTable.Rows.Count == 0)
                return;

            DataRow productDR = productTable.Rows[0];

            //Get the replacement
            long repProdID = 0;
            // A product records the product it was revised from. That predecessor becomes the
            // replacement link for the products that point at the one being deleted.
            if (productDR["RevisedFromProductID"] != DBNull.Value)
                repProdID = Convert.ToInt64(productDR["RevisedFromProductID"]);

            //Get all the products that are revised from this product
            DataTable allProductsRevisedFromThisProduct = GetAllProductsRevisedFromThisProduct(productID);
            // This keeps the revision chain joined when a middle link is removed. If C was revised
            // from B and B from A, deleting B makes C point to A. If B had no predecessor, or a
            // value of 0 or less, C's link is cleared.
            foreach (DataRow dr in allProductsRevisedFromThisProduct.Rows)
            {
                if (repProdID > 0)
                    dr["RevisedFromProductID"] = repProdID;
                else
                    dr["RevisedFromProductID"] = DBNull.Value;
            }

            // The relinked rows are saved before the delete runs, so no product still refers to
            // the deleted ID at the moment it is removed.
            SaveChanges(allProductsRevisedFromThisProduct, TableNamesEnum.Products.ToString());

            //Do the delete
            DeleteProductAndAssociatedDataByID(productID);
        }

        /// <summary>
        /// This method saves all the listing related data into the database.
        /// </summary>
        /// <param name="flaggedCounts"></param>
        /// <param name="item"></param>
        /// <param name="timeRequestProcessed"></param>
        /// <param name="productId"></param>
        /// <param name="dbConnection"></param>
        /// <param name="dbTransaction"></param>
        /// <returns></returns>
        public MySqlResponseType SaveListing(out int flaggedCounts, ItemType item, DateTime timeRequestProcessed, 
            long? productId, DbConnection dbConnection, DbTransaction dbTransaction)
        {
            // flaggedCounts is set before any early exit, so a null item, or an exception thrown
            // before the listing object is built, reports 0.
            flaggedCounts = 0;
            MySqlResponseType response = new MySqlResponseType();
            response.PerformanceDataObject.EntityName = EntityNameEnum.Listing;

            if (item == null)
                return response;

            response.PerformanceDataObject.AddInput("Item Id", item.ItemID);
            response.PerformanceDataObject.AddInput("Product Id", Convert.ToString(productId));

            // Timing starts after the null check, and the finally block records the elapsed time
            // whether the save succeeds or throws.
            DateTime start = DateTime.UtcNow;

            try
            {
                //Get the Product data Object to save
                ProductDOType productDO = eBayListingProductBuilderType.CreateListingProductDO(item, productId);

                //Get the Listing data Object to save
                eBayListingDOType eBayListingDO =
                    eBayListingBuilderType.CreateListingDO(item, timeRequestProcessed, productId, this);

                //Get the BRD data to save
                eBayListingBRDDOType eBayListingBRDDO = eBayListingBRDBuilderType.CreateListingBRDDO(item);

                //Get the charity Profile data to save 
                eBayCharityProfileDOType eBayCharityProfileDO =
                    eBayListingCharityProfileBuilderType.CreateListingCharityProfileDO(item);

                //Get the item specifics data to save
                List<eBayListingItemSpecificsDOType> itemSpecificsDO =
                    eBayListingItemSpecificsBuilderType.CreateListingItemSpecificDO(item);

                //Get the Listing Variation data to save
                List<eBayListingVariationDOType> listingVariationNewDO =
                    eBayListingVariationsBuilderType.CreateListingVariationDO(item);

                //Get the Listing Variation Pictures Data to save
                List<ListingVariationPicturesDOType> listingVariationPictures =
                        eBayListingVariationsPicturesBuilderType.CreateListingVariationPicturesDO(item);

                //Get the Listing Compatibility data to save
                List<eBayListingCompatibilityDOType> listingsCompatibilityNewDO =
                    eBayListingCompatibilityBuilderType.CreateListingCompatibilityDO(item);

                // The flagged count comes from the listing object the builder produced, not from
                // the result of the save.
                flaggedCounts = eBayListingDO.flaggedCount;

                //Do the save
                MyMethodResponseType doResponse = SaveListingDataObject(productDO, eBayListingDO, eBayListingBRDDO,
                    eBayCharityProfileDO, itemSpecificsDO,
                    listingVariationNewDO, listingVariationPictures, listingsCompatibilityNewDO);

                // Errors from the database write come back through this merged response. An
                // exception instead goes to HandleException and leaves the response without an
                // error message.
                response.MergeResponse(doResponse);

                // Shipping cost overrides are saved by item ID after SaveListingDataObject
                // returns, outside its lock. They are saved whether or not the merged response
                // holds errors.
                SaveShippingServiceCostOverrideListForItem(item.ItemID, item.ShippingServiceCostOverrideList);
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
            finally
            {
                response.PerformanceDataObject.TotalExecutionTimeInMS = (DateTime.UtcNow - start).TotalMilliseconds;
            }
            return response;
        }

        /// <summary>
        /// This method inserts the data objects that are passed in into the database.
        /// </summary>
        /// <param name="productDO"></param>
        /// <param name="eBayListingDO"></param>
        /// <param name="eBayListingBRDDO"></param>
        /// <param name="eBayCharityProfileDO"></param>
        /// <param name="eBayListingItemSpecificsDOs"></param>
        /// <param name="eBayListingVariationDOs"></param>
        /// <param name="listingVariationPicturesDOs"></param>
        /// <param name="eBayListingCompatibilityDOs"></param>
        /// <returns></returns>
        private MyMethodResponseType SaveListingDataObject(ProductDOType productDO, eBayListingDOType eBayListingDO, eBayListingBRDDOType eBayListingBRDDO,
            eBayCharityProfileDOType eBayCharityProfileDO, List<eBayListingItemSpecificsDOType> eBayListingItemSpecificsDOs,
            List<eBayListingVariationDOType> eBayListingVariationDOs, List<ListingVariationPicturesDOType> listingVariationPicturesDOs,
            List<eBayListingCompatibilityDOType> eBayListingCompatibilityDOs)
        {
            // The response gathers the child save responses and error messages, and its timing is
            // filled in by the outer finally block.
            MyMethodResponseType response = new MyMethodResponseType();
            response.PerformanceDataObject.EntityName = EntityNameEnum.ListingDataObject;

            DateTime start = DateTime.UtcNow;
            try
            {
                //Make sure we're not creating the same product two times!

                //Get write lock
                lock (createListingLock)
                {
                    DbConnection dbConnection = null;
                    DbTransaction dbTransaction = null;
                    // A single connection, opened if needed, is passed to every step below. The
                    // using block closes it on every exit, including the early return.
                    using (dbConnection = GetConnection())
                    {
                        if (dbConnection.State != ConnectionState.Open)
                            dbConnection.Open();

                        dbTransaction = null;

                        try
                        {
                            bool savedAll = true;
                            if (savedAll)
                            {
                                // The product and consignor links are copied onto the listing
                                // before its row is written, so the saved listing already carries
                                // them.
                                SetProductID(eBayListingDO, productDO);
                                // If the listing row fails, nothing else is attempted, and the
                                // response returns with an error that names the item ID.
                                savedAll = SaveListing(eBayListingDO, productDO, dbConnection, dbTransaction);
                                if (!savedAll)
                                {
                                    response.AddErrorMessage("Could not save listing. ItemID: " + eBayListingDO.eBayItemID);
                                    return response;
                                }
                            }
                            //Get the id of the newly crreated Listing
                            Int64 listingId = eBayListingDO.ListingID;

                            // Each later step runs only while every earlier one has succeeded. The
                            // first false result skips the remaining child saves, and the
                            // responses merged so far are kept.
                            if (savedAll)
                            {
                                //Do the saving of BRD data
                                MySqlResponseType brdResponse;
                                savedAll = SaveListingBRD(out brdResponse, eBayListingBRDDO, listingId, dbConnection, dbTransaction);
                                response.MergeResponse(brdResponse);
                            }

                            if (savedAll)
                            {
                                //Do the saving of Item Specifics data
                                MySqlResponseType itemSpecificsResponse;
                                savedAll = SaveListingsItemSpecifics(out itemSpecificsResponse, eBayListingItemSpecificsDOs, listingId, dbConnection, dbTransaction);
                                response.MergeResponse(itemSpecificsResponse);
                            }

                            if (savedAll)
                            {
                                //Do the saving of Variations data
                                MySqlResponseType variationsResponse;
                                savedAll = SaveListingsVariations(out variationsResponse, eBayListingVariationDOs, listingId, dbConnection, dbTransaction);
                                response.MergeResponse(variationsResponse);
                            }

                            if (savedAll)
                            {
                                //Do the saving of Variations Pictures data
                                MySqlResponseType variationsPicturesResponse;
                                savedAll = SaveListingsVariationsPictures(out variationsPicturesResponse, listingVariationPicturesDOs, listingId, dbConnection, dbTransaction);
                                response.MergeResponse(variationsPicturesResponse);
                            }

                            if (savedAll)
                            {
                                //Do the saving of the compatibilities data
                                MySqlResponseType compatibilityResponse;
                                savedAll = SaveListingsCompatibilities(out compatibilityResponse, eBayListingCompatibilityDOs, listingId, dbConnection, dbTransaction);
                                response.MergeResponse(compatibilityResponse);
                            }

                            // Commit or rollback depends on whether every step succeeded, and it
                            // happens only when a transaction object is present.
                            if (dbTransaction != null)
                            {
                                if (savedAll)
                                    dbTransaction.Commit();
                                else
                                    dbTransaction.Rollback();
                            }
                        }
                        catch (Exception ex)
                        {
                            // An exception inside the sequence adds its message to the response
                            // and is also passed to HandleException. The outer catch only handles
                            // exceptions from the lock and connection setup.
                            if (dbTransaction != null)
                            {
                                dbTransaction.Rollback();
                            }

                            response.AddErrorMessage(ex.Message);
                            HandleException(ex);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
            finally
            {
                response.PerformanceDataObject.TotalExecutionTimeInMS = (DateTime.UtcNow - start).TotalMilliseconds;
            }
            return response;
        }

        /// <summary>
        /// This method links the listing to its product and consignor data
        /// </summary>
        /// <param name="eBayListingDO"></param>
        /// <param name="productDO"></param>
        private void SetProductID(eBayListingDOType eBayListingDO, ProductDOType productDO)
        {
            //Set the productID for the new Product
            eBayListingDO.ProductID = productDO.ProductID; 

            // A consignor already on the listing is kept, and only a missing one is taken from the
            // product. ConsignorPolicyID, however, is always replaced by the product's value.
            if (eBayListingDO.ConsignorID == null)
            {
                eBayListingDO.ConsignorID = productDO.ConsignorID;
            }

            eBayListingDO.ConsignorPolicyID = productDO.ConsignorPolicyID;
        }
    }
}
