/*
 * Writes one eBay offer, identified by item and user, into the eBayOffers table. SaveOffer loads
 * the stored row for that pair and keys the table on ItemID and UserID. UpdateOfferData then
 * updates the row or adds a new one, and the table goes to SaveChanges. No IsDeleted column is
 * added here, unlike the site-wide saves, so rows are only inserted or updated, never removed.
 */
using Main.DataObject;
using System;
using System.Data;
using System.Data.Common;

namespace Main.DatabaseManager
{
    public abstract partial class BaseSQLServerDatabaseManagerType
    {

        /// <summary>
        /// Saves the eBay Offer data
        /// </summary>
        /// <param name="offerDO"></param>
        /// <returns></returns>
        public bool SaveOffer(out MySqlResponseType mySqlResponse, OfferDO offerDO, System.Data.Common.DbConnection dbConnection = null, System.Data.Common.DbTransaction dbTransaction = null)
        {
            // Item and user IDs are logged as inputs. The response is set before the try so the
            // out parameter is always assigned.
            mySqlResponse = new MySqlResponseType();
            mySqlResponse.PerformanceDataObject.EntityName = Common.DataObject.EntityNameEnum.SaveOffer;
            mySqlResponse.PerformanceDataObject.AddInput("ItemID", offerDO.ItemID);
            mySqlResponse.PerformanceDataObject.AddInput("UserID", offerDO.UserID);
            DateTime timePoint1 = DateTime.UtcNow;

            try
            {

                // Get existing data 
                string sql = "SELECT * FROM " + TableNamesEnum.eBayOffers + " WHERE ItemID = @p1 AND UserID = @p2";
                DbParameter[] dbParaemeters = GetDbParameters(2);
                dbParaemeters[0].Value = offerDO.ItemID;
                dbParaemeters[1].Value = offerDO.UserID;

                // The query filters on both key columns, so at most one row comes back for this
                // pair.
                DataTable dteBayOffers = this.ExecuteSelectSQL(sql, dbParaemeters, dbConnection, dbTransaction);

                // Add primary keys
                dteBayOffers.PrimaryKey = new DataColumn[] { dteBayOffers.Columns["ItemID"], dteBayOffers.Columns["UserID"] };

                // Update the data
                UpdateOfferData(dteBayOffers, offerDO);

                // Save the data back to the database
                return SaveChanges(dteBayOffers, TableNamesEnum.eBayOffers.ToString(), dbConnection, dbTransaction);


            }
            catch (Exception ex)
            {
                // If HandleException returns, the method returns false below.
                this.HandleException(ex);
            }
            finally
            {
                mySqlResponse.PerformanceDataObject.TotalExecutionTimeInMS = (DateTime.UtcNow - timePoint1).TotalMilliseconds;
            }

            return false;
        }

        /// <summary>
        /// Updated existing offer data or add a new one
        /// </summary>
        /// <param name="dteBayOffers"></param>
        /// <param name="offerDO"></param>
        private void UpdateOfferData(DataTable dteBayOffers, OfferDO offerDO)
        {

            // Values are quoted in the filter; for example, item 123 and user u1 give ItemID =
            // '123' AND UserID = 'u1'.
            DataRow[] offerRow = dteBayOffers.Select(string.Format("ItemID = '{0}' AND UserID = '{1}'", offerDO.ItemID, offerDO.UserID));

            DataRow drOffer;
            bool newRow = false;
            if (offerRow.Length > 0)
            {
                drOffer = offerRow[0];
            }
            else
            {
                drOffer = dteBayOffers.NewRow();
                newRow = true;
            }            

            // AcceptChanges makes an existing row Unchanged, so only the field writes below decide
            // whether it is saved as an update. A new row is still detached and is skipped.
            if (!newRow)
            {
                drOffer.AcceptChanges();
            }

            SetFieldValue(drOffer, "ItemID", offerDO.ItemID);
            SetFieldValue(drOffer, "UserID", offerDO.UserID);            
            SetFieldValue(drOffer, "Action", offerDO.Action);
            SetFieldValue(drOffer, "Currency", offerDO.Currency);
            SetFieldValue(drOffer, "MaxBid", offerDO.MaxBid);
            SetFieldValue(drOffer, "Quantity", offerDO.Quantity);            
            SetFieldValue(drOffer, "SecondChanceEnabled", offerDO.SecondChanceEnabled);
            SetFieldValue(drOffer, "TimeBid", offerDO.TimeBid);
            SetFieldValue(drOffer, "HighestBid", offerDO.HighestBid);
            // Every field, the key pair included, is written whether the row is new or existing.
            SetFieldValue(drOffer, "ConvertedPrice", offerDO.ConvertedPrice);
            

            if (newRow)
            {
                // Attached only after all fields are set, so the ItemID and UserID key is complete
                // when the constraint is checked.
                dteBayOffers.Rows.Add(drOffer);
            }            
        }

    }
}
