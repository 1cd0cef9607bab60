/*
 * Stores Amazon seller data in a SQL database and leaves each database engine's details to
 * subclasses. The abstract members supply connections, commands, adapters, parameter arrays,
 * schema work, backup and restore. The concrete methods all read, change and save in the same way.
 * Each one selects the matching rows with a parameterized query through ExecuteSelectSQL. It then
 * updates the row it found, or builds a new one, through SetFieldValue. Finally it writes the
 * whole DataTable back with SaveChanges under the table's enum name. The order and order-item
 * saves pass an optional connection and transaction to both the select and the save, so a caller
 * can group several saves together.
 */
using MarketplaceWebServiceSellers.Model;
using MWSClientCsRuntime;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Threading.Tasks;
using Main.DataObject;
namespace Main.DatabaseManager
{
    public abstract partial class BaseSQLServerDatabaseManagerType
    {
        private const int MAX_DAYS_FOR_DURATION = 119;
        /// <summary>
        /// Static, so every instance and every subclass shares this one log manager.
        /// </summary>
        public static Common.LogManagerType LogManager;
        private const int MAX_WAIT_FOR_PING_IN_MINS = 15;
        private const int BATCH_SIZE_FOR_UPDATES = 25;
        #region CreateAllTables

        public abstract void CreateAllTables(bool dropTableBeforeCreating = false);

        #endregion

        #region GetConnection

        /// <summary>
        /// Return a sql connection object
        /// </summary>
        /// <param name="retry"></param>
        /// <returns></returns>
        public abstract DbConnection GetConnection(bool retry = true);

        /// <summary>
        /// Return a sql connection object against <paramref name="databaseName"/> database
        /// </summary>
        /// <param name="databaseName"></param>
        /// <param name="retry"></param>
        /// <returns></returns>
        public abstract DbConnection GetConnection(string databaseName, bool retry = true);

        /// <summary>
        /// Return a sql connection object
        /// </summary>
        /// <returns></returns>
        public abstract Task<DbConnection> GetConnectionAsync(string databaseName, bool retry = true);

        #endregion

        #region GetSqlCommand, GetSqlCommand, GetSqlCommand

        /// <summary>
        /// These factories let the concrete methods stay free of any one provider. A
        /// DbCommandBuilder derives insert, update and delete commands from an adapter's select
        /// command, which is how a filled DataTable can be written back without hand-written SQL.
        /// </summary>
        public abstract DbCommand GetDbCommand(string sql, DbConnection conn);
        public abstract DbDataAdapter GetDbDataAdapter(DbCommand cmd);
        public abstract DbCommandBuilder GetCommandBuilder(DbDataAdapter adapter);

        public abstract DbParameter[] GetDbParameters(int numParameters);

        #endregion

        #region SetRowUpdatedEventHandler, RemoveRowUpdatedEventHandler

        /// <summary>
        /// The base DbDataAdapter has no RowUpdated event; only provider adapters do. That is why
        /// each engine attaches the handler itself. Removal should get the same delegate instance
        /// that was added.
        /// </summary>
        public abstract void SetRowUpdatedEventHandler(DbDataAdapter adapter, Action<object, RowUpdatedEventArgs> OnRowUpdated);

        public abstract void RemoveRowUpdatedEventHandler(DbDataAdapter adapter, Action<object, RowUpdatedEventArgs> OnRowUpdated);

        #endregion

        #region GetIdentityValue

        /// <summary>
        /// Takes the caller's connection and transaction, so the value is read on the same ones
        /// that performed the insert.
        /// </summary>
        public abstract Int64 GetIdentityValue(DbConnection dbConnection, DbTransaction dbTransaction);

        #endregion

        #region TruncateTable

        public abstract int TruncateTable(string tableName);

        #endregion

        #region CreateDatabase, DoesDatabaseExist, SwitchDatabase, DoesTableExist, DropTable

        /// <summary>
        /// Create a database in this sql server. Returns true of successfull else false.
        /// Writes an error message into out errorMessage parameter if there was an error
        /// </summary>
        /// <param name="DatabaseName"></param>
        /// <returns></returns>
        public abstract bool CreateDatabase(string DatabaseName, out string errorMessage);

        /// <summary>
        /// Detect whether the database with name <paramref name="databaseName"/> exists or not.
        /// Return true if this database exist on the sql server server
        /// else return false
        /// </summary>
        /// <param name="databaseName"></param>
        /// <returns></returns>
        public abstract bool DoesDatabaseExist(string databaseName);

        /// <summary>
        /// Switch the database context for new db connections
        /// Returns true of successfull else false
        /// </summary>
        /// <param name="DatabaseName"></param>
        /// <returns></returns>
        public abstract bool SwitchDatabase(string DatabaseName);

        /// <summary>
        /// Return true if the table <paramref name="tableName"/> exists in the list of
        /// table names passed as parameter
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public abstract bool DoesTableExist(string tableName, string[] tableNames);

        public abstract void DropTable(string tablename);

        #endregion

        #region GetConnectionString, GetServerProperty

        public abstract string GetConnectionString();

        public abstract string GetServerProperty(string propertyName);

        #endregion

        #region BackupDatabase, ShrinkDatabase, RestoreDatabase

        /// <summary>
        /// Backup current database to a file specified by filename
        /// </summary>
        /// <param name="backupFileFullPath"></param>
        /// <returns>errorMessage will be non-empty if there is an exception</returns>
        public abstract void BackupDatabase(string backupFileFullPath, out string errorMessage, out string actualBackupFileFullPath);

        /// <summary>
        /// Shrink database to take care of deleted tables and excess transaction log.
        /// </summary>
        /// <returns>errorMessage will be non-empty if there is an exception</returns>
        public abstract void ShrinkDatabase(out string errorMessage);

        public abstract bool RestoreDatabase(string backupFileName, ViewModel.BaseViewModel owner = null);

        #endregion

        #region DropAllConstraintsOfColumn

        // Drop all constraints associated with a table's column.
        // Whenever, we want to use the ability to clear off not-null
        // constraints from a column such as Feedback.FeedbackId, we
        // need to in advance clear off the constraints such as the
        // fk constraint on the same column from another table
        // such as Feedback.OrderDetailId. Otherwise, removing not-null
        // constraint directly won't work due to the key constraint.
        public abstract void DropAllConstraintsOfColumn(TableNamesEnum tableNamesEnum,
            string columnName,
            DbConnection dbConnection = null,
            DbTransaction dbTransaction = null);

        #endregion

        #region AmznCategoryInfo

        /// <summary>
        /// Upserts one category, keyed by marketplace and node id. When the node exists, its
        /// descriptive columns are overwritten. Otherwise a new row is inserted.
        /// </summary>
        public void SaveAmznCategory(AmznCategoryDO amznCategoryDO)
        {
            // The table name comes from the enum, while the key values travel as parameters, so
            // they are never spliced into the SQL text.
            string sql = @"SELECT * FROM " + TableNamesEnum.AmznCategories +
         @" WHERE MarketplaceId = @p1 AND NodeId = @p2";

            DbParameter[] parameters = GetDbParameters(2);
            parameters[0].Value = amznCategoryDO.MarketplaceId;
            parameters[1].Value = amznCategoryDO.NodeId;

            DataTable dataTable = ExecuteSelectSQL(sql, parameters);

            DataRow dataRow = null;
            bool isNew = true;

            // If several rows were to match the pair of keys, only the first would be updated.
            if (dataTable.Rows.Count > 0)
            {
                dataRow = dataTable.Rows[0];
                isNew = false;
            }
            else
            {
                // The key columns are set only on a new row, because a row found by the select
                // already holds these exact values.
                dataRow = dataTable.NewRow();
                SetFieldValue(dataRow, "MarketplaceId", amznCategoryDO.MarketplaceId);
                SetFieldValue(dataRow, "NodeId", amznCategoryDO.NodeId);
            }

            SetFieldValue(dataRow, "NodeName", amznCategoryDO.NodeName);
            SetFieldValue(dataRow, "NodeStoreContextName", amznCategoryDO.NodeStoreContextName);
            SetFieldValue(dataRow, "PathById", amznCategoryDO.PathById);
            SetFieldValue(dataRow, "PathByName", amznCategoryDO.PathByName);
            SetFieldValue(dataRow, "ProductTypeDefinitions", amznCategoryDO.ProductTypeDefinitions);
            SetFieldValue(dataRow, "ChildNodeIdsAsCSV", amznCategoryDO.ChildNodeIdsAsCSV);
            SetFieldValue(dataRow, "AttributesAsCSV", amznCategoryDO.AttributesAsCSV);
            SetFieldValue(dataRow, "RefinementsInformationAsCSV", amznCategoryDO.RefinementsInformationAsCSV);

            // A row taken from the select already belongs to dataTable. Only a new row must be
            // added, and it is added after its fields are set, so it enters the table complete.
            if (isNew)
            {
                dataTable.Rows.Add(dataRow);
            }

            // SaveChanges gets the table name as a separate argument, because the DataTable filled
            // here was never named.
            SaveChanges(dataTable, TableNamesEnum.AmznCategories.ToString());
        }

        #endregion

        #region AmazonSellerMarketPlaces

        /// <summary>
        /// Brings the stored marketplaces of one seller in line with the list passed in. Each
        /// marketplace in the list is updated if a row exists and inserted if not. For example,
        /// with stored rows A and B and a list of B and C, B is updated and C is added. Every
        /// listed row gets false in the temporary deleted column. What happens to A is settled by
        /// RemoveDeletedColumnFromTable. An empty list updates nothing but still runs the remove
        /// and save steps.
        /// </summary>
        public void SaveAmznSellerMarketPlaces(string sellerId,
            List<Marketplace> marketPlaces)
        {
            string sql = @"SELECT * FROM " + TableNamesEnum.AmznSellerMarketplaces +
              @" WHERE SellerId = @p1";

            DbParameter[] parameters = GetDbParameters(1);
            parameters[0].Value = sellerId;

            DataTable dataTable = ExecuteSelectSQL(sql, parameters);
            // The composite key makes the DataTable reject a second row with the same seller and
            // marketplace pair. Adding such a row would throw instead of creating a duplicate.
            dataTable.PrimaryKey = new DataColumn[] { dataTable.Columns["SellerId"], dataTable.Columns["MarketplaceId"] };

            // This column is not part of the database table. It exists only for the loop below and
            // is removed again before saving.
            DataColumn dcDeleted = AddDeletedColumnToTable(dataTable);

            foreach (Marketplace marketplace in marketPlaces)
            {
                // The filter uses only MarketplaceId, because the select already restricted every
                // row to this seller.
                DataRow[] dataRows = dataTable.Select(string.Format("MarketplaceId = '{0}'", marketplace.MarketplaceId));

                DataRow dataRow = null;
                bool isNew = false;
                if (dataRows != null && dataRows.Length > 0)
                {
                    dataRow = dataRows[0];
                }
                else
                {
                    dataRow = dataTable.NewRow();
                    isNew = true;
                }

                // Marks the row as still present in the incoming list.
                dataRow[dcDeleted] = false;
                // SellerId and MarketplaceId are also rewritten on rows that were found. This is
                // harmless because they already hold the same values, and it is needed for new
                // rows.
                SetFieldValue(dataRow, "SellerId", sellerId);
                SetFieldValue(dataRow, "MarketplaceId", marketplace.MarketplaceId);
                SetFieldValue(dataRow, "Name", marketplace.Name);
                SetFieldValue(dataRow, "DefaultCountryCode", marketplace.DefaultCountryCode);
                SetFieldValue(dataRow, "DefaultCurrencyCode", marketplace.DefaultCurrencyCode);
                SetFieldValue(dataRow, "DefaultLanguageCode", marketplace.DefaultLanguageCode);
                SetFieldValue(dataRow, "DomainName", marketplace.DomainName);

                if (isNew)
                {
                    dataTable.Rows.Add(dataRow);
                }
            }

            // The extra column must be gone before SaveChanges, or the write would include a
            // column the database table does not have.
            RemoveDeletedColumnFromTable(dataTable, dcDeleted);

            SaveChanges(dataTable, TableNamesEnum.AmznSellerMarketplaces.ToString());
        }

        /// <summary>
        /// Returns the marketplace ids stored for one seller, in the order the query returns them.
        /// If nothing is stored, or the select gives null, the result is an empty list, never null.
        /// </summary>
        public List<string> GetAllAmznSellerMarketPlacesForSeller(string sellerId)
        {
            List<string> allMarketPlaceIds = new List<string>();
            string sql = @"SELECT * FROM " + TableNamesEnum.AmznSellerMarketplaces +
                 @" WHERE SellerId = @p1";

            DbParameter[] parameters = GetDbParameters(1);
            parameters[0].Value = sellerId;

            DataTable dataTable = ExecuteSelectSQL(sql, parameters);

            if (dataTable != null && dataTable.Rows.Count > 0)
            {
                foreach (DataRow dataRow in dataTable.Rows)
                {
                    // Convert.ToString turns a DBNull value into an empty string rather than
                    // throwing.
                    allMarketPlaceIds.Add(Convert.ToString(dataRow["MarketplaceId"]));
                }
            }

            return allMarketPlaceIds;
        }

        #endregion

        #region AmazonOrders

        /// <summary>
        /// Upserts one order, keyed by AmazonOrderId alone. The seller id is written into the row
        /// but is not part of the lookup. When a connection and transaction are given, the select
        /// and the save both run on them, so the order can be saved together with its items.
        /// </summary>
        public void SaveAmznOrder(string sellerId,
            MarketplaceWebServiceOrders.Model.Order order,
            DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            try
            {
                string sql = @"SELECT * FROM " + TableNamesEnum.AmznOrder +
                  @" WHERE AmazonOrderId = @p1";

                DbParameter[] parameters = GetDbParameters(1);
                parameters[0].Value = order.AmazonOrderId;

                // Passing the caller's connection and transaction here as well makes the existence
                // check see uncommitted rows from the same transaction.
                DataTable dataTable = ExecuteSelectSQL(sql, parameters, dbConnection, dbTransaction);

                dataTable.TableName = TableNamesEnum.AmznOrder.ToString();

                DataRow dataRow;
                bool isNew = false;

                if (dataTable != null && dataTable.Rows.Count > 0)
                {
                    dataRow = dataTable.Rows[0];
                }
                else
                {
                    dataRow = dataTable.NewRow();
                    isNew = true;
                }

                // The same mapping serves inserts and updates, so an update overwrites every
                // mapped column with the order's current values.
                UpdateAmznOrderData(dataRow, sellerId, order);

                if (isNew)
                {
                    dataTable.Rows.Add(dataRow);
                }

                // The connection and transaction are passed again, so the write joins the caller's
                // transaction rather than opening its own.
                SaveChanges(dataTable, TableNamesEnum.AmznOrder.ToString(), dbConnection, dbTransaction);
            }
            catch (Exception e)
            {
                // Exceptions from the select, from the field mapping (including amount parsing)
                // and from the save all end up here, and in each case nothing is saved for this
                // order. Whether the caller then sees the error depends on HandleException.
                HandleException(e);
            }
        }

        /// <summary>
        /// Copies every field of an order, plus the seller id, into a DataRow. Values the order
        /// does not carry become null, while a missing shipping address becomes empty strings.
        /// </summary>
        private void UpdateAmznOrderData(DataRow drAmznOrder, string sellerId,
         MarketplaceWebServiceOrders.Model.Order order)
        {
            SetFieldValue(drAmznOrder, "AmazonOrderId", order.AmazonOrderId);
            SetFieldValue(drAmznOrder, "SellerOrderId", order.SellerOrderId);
            SetFieldValue(drAmznOrder, "SellerId", sellerId);
            // The IsSet checks store null for dates the order does not carry. Reading the property
            // alone could yield a default DateTime instead.
            SetFieldValue(drAmznOrder, "PurchaseDate", order.IsSetPurchaseDate() ? (DateTime?)order.PurchaseDate : null);
            SetFieldValue(drAmznOrder, "LastUpdateDate", order.IsSetLastUpdateDate() ? (DateTime?)order.LastUpdateDate : null);
            SetFieldValue(drAmznOrder, "OrderStatus", order.OrderStatus);
            SetFieldValue(drAmznOrder, "FulfillmentChannel", order.FulfillmentChannel);
            SetFieldValue(drAmznOrder, "SalesChannel", order.SalesChannel);
            SetFieldValue(drAmznOrder, "OrderChannel", order.OrderChannel);
            SetFieldValue(drAmznOrder, "ShipServiceLevel", order.ShipServiceLevel);
            // Money is stored three ways: the currency code, the raw amount text, and the parsed
            // decimal. When OrderTotal is absent, all three are null.
            SetFieldValue(drAmznOrder, "OrderTotal_CurrencyCode", order.OrderTotal != null ? order.OrderTotal.CurrencyCode : null);
            SetFieldValue(drAmznOrder, "OrderTotal_AmountAsString", order.OrderTotal != null ? order.OrderTotal.Amount : null);
            // Amazon writes Amount with a '.' whatever the computer's culture; decimal.Parse throws
            // on null or unreadable text. The throw lands in the catch of SaveAmznOrder before SaveChanges,
            // so nothing is written for that order. The raw text is also kept in the
            // AmountAsString column.
            SetFieldValue(drAmznOrder, "OrderTotal_Amount", order.OrderTotal != null ? (decimal?)decimal.Parse(order.OrderTotal.Amount, System.Globalization.CultureInfo.InvariantCulture) : null);
            // The item counts are cast to decimal?, so their column type is decimal, and a missing
            // count stays null rather than becoming zero.
            SetFieldValue(drAmznOrder, "NumberOfItemsShipped", (decimal?)order.NumberOfItemsShipped);
            SetFieldValue(drAmznOrder, "NumberOfItemsUnshipped", (decimal?)order.NumberOfItemsUnshipped);
            SetFieldValue(drAmznOrder, "PaymentMethod", order.PaymentMethod);
            SetFieldValue(drAmznOrder, "MarketplaceId", order.MarketplaceId);
            SetFieldValue(drAmznOrder, "BuyerEmail", order.BuyerEmail);
            SetFieldValue(drAmznOrder, "BuyerName", order.BuyerName);
            SetFieldValue(drAmznOrder, "ShipmentServiceLevelCategory", order.ShipmentServiceLevelCategory);
            // Flags are cast to bool?, so an unset flag is stored as null rather than false.
            SetFieldValue(drAmznOrder, "ShippedByAmazonTFM", (bool?)order.ShippedByAmazonTFM);
            SetFieldValue(drAmznOrder, "TFMShipmentStatus", order.TFMShipmentStatus);
            SetFieldValue(drAmznOrder, "CbaDisplayableShippingLabel", order.CbaDisplayableShippingLabel);
            SetFieldValue(drAmznOrder, "OrderType", order.OrderType);
            SetFieldValue(drAmznOrder, "EarliestShipDate", order.IsSetEarliestShipDate() ? (DateTime?)order.EarliestShipDate : null);
            SetFieldValue(drAmznOrder, "LatestShipDate", order.IsSetLatestShipDate() ? (DateTime?)order.LatestShipDate : null);
            SetFieldValue(drAmznOrder, "EarliestDeliveryDate", order.IsSetEarliestDeliveryDate() ? (DateTime?)order.EarliestDeliveryDate : null);
            SetFieldValue(drAmznOrder, "LatestDeliveryDate", order.IsSetLatestDeliveryDate() ? (DateTime?)order.LatestDeliveryDate : null);
            SetFieldValue(drAmznOrder, "IsBusinessOrder", (bool?)order.IsBusinessOrder);
            SetFieldValue(drAmznOrder, "PurchaseOrderNumber", order.PurchaseOrderNumber);
            SetFieldValue(drAmznOrder, "IsPrime", (bool?)order.IsPrime);
            SetFieldValue(drAmznOrder, "IsPremiumOrder", (bool?)order.IsPremiumOrder);

            // The address columns sit directly on the order row, not in a separate table.
            if (order.ShippingAddress != null)
            {
                MarketplaceWebServiceOrders.Model.Address shippingAddress = order.ShippingAddress;
                SetFieldValue(drAmznOrder, "Name", shippingAddress.Name);
                SetFieldValue(drAmznOrder, "AddressLine1", shippingAddress.AddressLine1);
                SetFieldValue(drAmznOrder, "AddressLine2", shippingAddress.AddressLine2);
                SetFieldValue(drAmznOrder, "AddressLine3", shippingAddress.AddressLine3);
                SetFieldValue(drAmznOrder, "City", shippingAddress.City);
                SetFieldValue(drAmznOrder, "County", shippingAddress.County);
                SetFieldValue(drAmznOrder, "District", shippingAddress.District);
                SetFieldValue(drAmznOrder, "StateOrRegion", shippingAddress.StateOrRegion);
                SetFieldValue(drAmznOrder, "PostalCode", shippingAddress.PostalCode);
                SetFieldValue(drAmznOrder, "CountryCode", shippingAddress.CountryCode);
                SetFieldValue(drAmznOrder, "Phone", shippingAddress.Phone);
            }
            else
            {
                // A missing address writes empty strings, not nulls. An order that had an address
                // and is saved again without one ends up with every address column cleared to
                // empty.
                SetFieldValue(drAmznOrder, "Name", String.Empty);
                SetFieldValue(drAmznOrder, "AddressLine1", String.Empty);
                SetFieldValue(drAmznOrder, "AddressLine2", String.Empty);
                SetFieldValue(drAmznOrder, "AddressLine3", String.Empty);
                SetFieldValue(drAmznOrder, "City", String.Empty);
                SetFieldValue(drAmznOrder, "County", String.Empty);
                SetFieldValue(drAmznOrder, "District", String.Empty);
                SetFieldValue(drAmznOrder, "StateOrRegion", String.Empty);
                SetFieldValue(drAmznOrder, "PostalCode", String.Empty);
                SetFieldValue(drAmznOrder, "CountryCode", String.Empty);
                SetFieldValue(drAmznOrder, "Phone", String.Empty);
            }
        }

        /// <summary>
        /// Upserts one order item, keyed by AmazonOrderId and its OrderItemId, with the same
        /// optional connection and transaction handling as SaveAmznOrder. The order id comes from
        /// the caller, not from the item.
        /// </summary>
        public void SaveAmznOrderItem(string amazonOrderId,
            MarketplaceWebServiceOrders.Model.OrderItem orderItem,
            DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            try
            {
                string sql = @"SELECT * FROM " + TableNamesEnum.AmznOrderItem +
                  @" WHERE AmazonOrderId = @p1 AND AmznOrderItemId = @p2";

                DbParameter[] parameters = GetDbParameters(2);
                parameters[0].Value = amazonOrderId;
                parameters[1].Value = orderItem.OrderItemId;

                // Running on the caller's transaction lets this select find an item saved earlier
                // in the same unit of work.
                DataTable dataTable = ExecuteSelectSQL(sql, parameters, dbConnection, dbTransaction);
                dataTable.TableName = TableNamesEnum.AmznOrderItem.ToString();

                DataRow dataRow;
                bool isNew = false;

                if (dataTable != null && dataTable.Rows.Count > 0)
                {
                    dataRow = dataTable.Rows[0];
                }
                else
                {
                    dataRow = dataTable.NewRow();
                    isNew = true;
                }

                // Field mapping happens before Rows.Add, so an exception here leaves dataTable
                // unchanged and skips the save.
                UpdateAmznOrderItemData(dataRow, amazonOrderId, orderItem);

                if (isNew)
                {
                    dataTable.Rows.Add(dataRow);
                }

                // The item is written on the same connection and transaction as its order, when
                // the caller supplies them.
                SaveChanges(dataTable, TableNamesEnum.AmznOrderItem.ToString(), dbConnection, dbTransaction);
            }
            catch (Exception e)
            {
                // A failure in any step, such as an amount that will not parse, skips the save for
                // this item only. Whether the caller is told depends on HandleException.
                HandleException(e);
            }
        }

        /// <summary>
        /// Copies every field of an order item into a DataRow. Each money value is split into a
        /// currency code, the raw amount text and a parsed decimal. Lists are joined into
        /// comma-separated text, and the two scheduled delivery dates are parsed from text.
        /// </summary>
        private void UpdateAmznOrderItemData(DataRow drAmznOrderItem, string amazonOrderId,
            MarketplaceWebServiceOrders.Model.OrderItem orderItem)
        {
            SetFieldValue(drAmznOrderItem, "AmazonOrderId", amazonOrderId);
            SetFieldValue(drAmznOrderItem, "AmznOrderItemId", orderItem.OrderItemId);
            SetFieldValue(drAmznOrderItem, "ASIN", orderItem.ASIN);
            SetFieldValue(drAmznOrderItem, "SellerSKU", orderItem.SellerSKU);
            // A missing BuyerCustomizedInfo stores null for its URL.
            SetFieldValue(drAmznOrderItem, "BuyerCustomizedInfo_CustomizedURL", orderItem.BuyerCustomizedInfo != null ? orderItem.BuyerCustomizedInfo.CustomizedURL : null);
            SetFieldValue(drAmznOrderItem, "Title", orderItem.Title);
            // Quantities are stored as decimal?, so an unset quantity stays null.
            SetFieldValue(drAmznOrderItem, "QuantityOrdered", (decimal?)orderItem.QuantityOrdered);
            SetFieldValue(drAmznOrderItem, "QuantityShipped", (decimal?)orderItem.QuantityShipped);
            // PointsGranted and its PointsMonetaryValue are checked one level at a time. If either
            // is missing, the related columns are null.
            SetFieldValue(drAmznOrderItem, "PointsGranted_PointsNumber", orderItem.PointsGranted != null ? (decimal?)orderItem.PointsGranted.PointsNumber : null);
            SetFieldValue(drAmznOrderItem, "PointsGranted_PointsMonetaryValue_CurrencyCode", orderItem.PointsGranted != null && orderItem.PointsGranted.PointsMonetaryValue != null ? orderItem.PointsGranted.PointsMonetaryValue.CurrencyCode : null);
            SetFieldValue(drAmznOrderItem, "PointsGranted_PointsMonetaryValue_AmountAsString", orderItem.PointsGranted != null && orderItem.PointsGranted.PointsMonetaryValue != null ? orderItem.PointsGranted.PointsMonetaryValue.Amount : null);
            // Invariant culture reads "12.50" as 12.50 on every machine. A culture that uses a
            // comma as the decimal separator would otherwise read it differently or reject it. A
            // null Amount on a money object that is present makes decimal.Parse throw, which skips
            // the save for the whole item.
            SetFieldValue(drAmznOrderItem, "PointsGranted_PointsMonetaryValue_Amount", orderItem.PointsGranted != null && orderItem.PointsGranted.PointsMonetaryValue != null ? (decimal?)decimal.Parse(orderItem.PointsGranted.PointsMonetaryValue.Amount, System.Globalization.CultureInfo.InvariantCulture) : null);
            SetFieldValue(drAmznOrderItem, "ItemPrice_CurrencyCode", orderItem.ItemPrice != null ? orderItem.ItemPrice.CurrencyCode : null);
            SetFieldValue(drAmznOrderItem, "ItemPrice_AmountAsString", orderItem.ItemPrice != null ? orderItem.ItemPrice.Amount : null);
            SetFieldValue(drAmznOrderItem, "ItemPrice_Amount", orderItem.ItemPrice != null ? (decimal?)decimal.Parse(orderItem.ItemPrice.Amount, System.Globalization.CultureInfo.InvariantCulture) : null);
            SetFieldValue(drAmznOrderItem, "ShippingPrice_CurrencyCode", orderItem.ShippingPrice != null ? orderItem.ShippingPrice.CurrencyCode : null);
            SetFieldValue(drAmznOrderItem, "ShippingPrice_AmountAsString", orderItem.ShippingPrice != null ? orderItem.ShippingPrice.Amount : null);
            SetFieldValue(drAmznOrderItem, "ShippingPrice_Amount", orderItem.ShippingPrice != null ? (decimal?)decimal.Parse(orderItem.ShippingPrice.Amount, System.Globalization.CultureInfo.InvariantCulture) : null);
            SetFieldValue(drAmznOrderItem, "GiftWrapPrice_CurrencyCode", orderItem.GiftWrapPrice != null ? orderItem.GiftWrapPrice.CurrencyCode : null);
            SetFieldValue(drAmznOrderItem, "GiftWrapPrice_AmountAsString", orderItem.GiftWrapPrice != null ? orderItem.GiftWrapPrice.Amount : null);
            SetFieldValue(drAmznOrderItem, "GiftWrapPrice_Amount", orderItem.GiftWrapPrice != null ? (decimal?)decimal.Parse(orderItem.GiftWrapPrice.Amount, System.Globalization.CultureInfo.InvariantCulture) : null);
            SetFieldValue(drAmznOrderItem, "ItemTax_CurrencyCode", orderItem.ItemTax != null ? orderItem.ItemTax.CurrencyCode : null);
            SetFieldValue(drAmznOrderItem, "ItemTax_AmountAsString", orderItem.ItemTax != null ? orderItem.ItemTax.Amount : null);
            SetFieldValue(drAmznOrderItem, "ItemTax_Amount", orderItem.ItemTax != null ? (decimal?)decimal.Parse(orderItem.ItemTax.Amount, System.Globalization.CultureInfo.InvariantCulture) : null);
            SetFieldValue(drAmznOrderItem, "ShippingTax_CurrencyCode", orderItem.ShippingTax != null ? orderItem.ShippingTax.CurrencyCode : null);
            SetFieldValue(drAmznOrderItem, "ShippingTax_AmountAsString", orderItem.ShippingTax != null ? orderItem.ShippingTax.Amount : null);
            SetFieldValue(drAmznOrderItem, "ShippingTax_Amount", orderItem.ShippingTax != null ? (decimal?)decimal.Parse(orderItem.ShippingTax.Amount, System.Globalization.CultureInfo.InvariantCulture) : null);
            SetFieldValue(drAmznOrderItem, "GiftWrapTax_CurrencyCode", orderItem.GiftWrapTax != null ? orderItem.GiftWrapTax.CurrencyCode : null);
            SetFieldValue(drAmznOrderItem, "GiftWrapTax_AmountAsString", orderItem.GiftWrapTax != null ? orderItem.GiftWrapTax.Amount : null);
            SetFieldValue(drAmznOrderItem, "GiftWrapTax_Amount", orderItem.GiftWrapTax != null ? (decimal?)decimal.Parse(orderItem.GiftWrapTax.Amount, System.Globalization.CultureInfo.InvariantCulture) : null);
            SetFieldValue(drAmznOrderItem, "ShippingDiscount_CurrencyCode", orderItem.ShippingDiscount != null ? orderItem.ShippingDiscount.CurrencyCode : null);
            SetFieldValue(drAmznOrderItem, "ShippingDiscount_AmountAsString", orderItem.ShippingDiscount != null ? orderItem.ShippingDiscount.Amount : null);
            SetFieldValue(drAmznOrderItem, "ShippingDiscount_Amount", orderItem.ShippingDiscount != null ? (decimal?)decimal.Parse(orderItem.ShippingDiscount.Amount, System.Globalization.CultureInfo.InvariantCulture) : null);
            SetFieldValue(drAmznOrderItem, "PromotionDiscount_CurrencyCode", orderItem.PromotionDiscount != null ? orderItem.PromotionDiscount.CurrencyCode : null);
            SetFieldValue(drAmznOrderItem, "PromotionDiscount_AmountAsString", orderItem.PromotionDiscount != null ? orderItem.PromotionDiscount.Amount : null);
            SetFieldValue(drAmznOrderItem, "PromotionDiscount_Amount", orderItem.PromotionDiscount != null ? (decimal?)decimal.Parse(orderItem.PromotionDiscount.Amount, System.Globalization.CultureInfo.InvariantCulture) : null);

            // A null PromotionIds list stores an empty string, not null. An empty list also yields
            // an empty string.
            if (orderItem.PromotionIds != null)
            {
                string promotionIdsAsCSV = string.Empty;

                foreach (string promotionId in orderItem.PromotionIds)
                {
                    // A comma is placed before an id only once the text built so far has
                    // non-whitespace content. For example, "P1" and "P2" become "P1,P2", and a
                    // single id gets no comma at all.
                    if (!String.IsNullOrWhiteSpace(promotionIdsAsCSV))
                    {
                        promotionIdsAsCSV += ",";
                    }

                    promotionIdsAsCSV += promotionId;
                }

                // Joined ids are stored without any quoting, so an id that itself contains a comma
                // cannot be told apart when the text is split later.
                SetFieldValue(drAmznOrderItem, "PromotionIdsAsCSV", promotionIdsAsCSV);
            }
            else
            {
                SetFieldValue(drAmznOrderItem, "PromotionIdsAsCSV", string.Empty);
            }

            SetFieldValue(drAmznOrderItem, "CODFee_CurrencyCode", orderItem.CODFee != null ? orderItem.CODFee.CurrencyCode : null);
            SetFieldValue(drAmznOrderItem, "CODFee_AmountAsString", orderItem.CODFee != null ? orderItem.CODFee.Amount : null);
            SetFieldValue(drAmznOrderItem, "CODFee_Amount", orderItem.CODFee != null ? (decimal?)decimal.Parse(orderItem.CODFee.Amount, System.Globalization.CultureInfo.InvariantCulture) : null);
            SetFieldValue(drAmznOrderItem, "CODFeeDiscount_CurrencyCode", orderItem.CODFeeDiscount != null ? orderItem.CODFeeDiscount.CurrencyCode : null);
            SetFieldValue(drAmznOrderItem, "CODFeeDiscount_AmountAsString", orderItem.CODFeeDiscount != null ? orderItem.CODFeeDiscount.Amount : null);
            SetFieldValue(drAmznOrderItem, "CODFeeDiscount_Amount", orderItem.CODFeeDiscount != null ? (decimal?)decimal.Parse(orderItem.CODFeeDiscount.Amount, System.Globalization.CultureInfo.InvariantCulture) : null);
            SetFieldValue(drAmznOrderItem, "GiftMessageText", orderItem.GiftMessageText);
            SetFieldValue(drAmznOrderItem, "GiftWrapLevel", orderItem.GiftWrapLevel);
            SetFieldValue(drAmznOrderItem, "InvoiceData_InvoiceRequirement", orderItem.InvoiceData != null ? orderItem.InvoiceData.InvoiceRequirement : null);
            SetFieldValue(drAmznOrderItem, "InvoiceData_BuyerSelectedInvoiceCategory", orderItem.InvoiceData != null ? orderItem.InvoiceData.BuyerSelectedInvoiceCategory : null);
            SetFieldValue(drAmznOrderItem, "InvoiceData_InvoiceTitle", orderItem.InvoiceData != null ? orderItem.InvoiceData.InvoiceTitle : null);
            SetFieldValue(drAmznOrderItem, "InvoiceData_InvoiceInformation", orderItem.InvoiceData != null ? orderItem.InvoiceData.InvoiceInformation : null);
            SetFieldValue(drAmznOrderItem, "ConditionNote", orderItem.ConditionNote);
            SetFieldValue(drAmznOrderItem, "ConditionId", orderItem.ConditionId);
            SetFieldValue(drAmznOrderItem, "ConditionSubtypeId", orderItem.ConditionSubtypeId);
            // These dates arrive as text and are parsed with DateTime.Parse under the current
            // culture, unlike the amounts. An unset date skips parsing and stores null.
            SetFieldValue(drAmznOrderItem, "ScheduledDeliveryStartDate", orderItem.IsSetScheduledDeliveryStartDate() ? (DateTime?)DateTime.Parse(orderItem.ScheduledDeliveryStartDate) : null);
            SetFieldValue(drAmznOrderItem, "ScheduledDeliveryEndDate", orderItem.IsSetScheduledDeliveryEndDate() ? (DateTime?)DateTime.Parse(orderItem.ScheduledDeliveryEndDate) : null);
            SetFieldValue(drAmznOrderItem, "PriceDesignation", orderItem.PriceDesignation);
        }

        #endregion

        #region AmzonInventory

        /// <summary>
        /// Returns each ASIN stored for one seller and marketplace once, sorted by ASIN. DISTINCT
        /// and ORDER BY do this in the database, so the list needs no further work.
        /// </summary>
        public List<string> GetAllUniqueASINsFromAmznInventory(string sellerId, string marketplaceId)
        {
            string sql = @"SELECT DISTINCT ASIN FROM " + TableNamesEnum.AmznInventory +
                " WHERE SellerId = @p1 AND MarketplaceId = @p2 ORDER BY ASIN";

            DbParameter[] parameters = GetDbParameters(2);
            parameters[0].Value = sellerId;
            parameters[1].Value = marketplaceId;

            DataTable dataTable = ExecuteSelectSQL(sql, parameters);

            List<string> asINs = new List<string>();

            // A null result from the select gives an empty list, so callers can loop over the
            // result without checking it first.
            if (dataTable == null)
            {
                return asINs;
            }

            foreach (DataRow dataRow in dataTable.Rows)
            {
                asINs.Add(Convert.ToString(dataRow["ASIN"]));
            }

            return asINs;
        }

        #endregion

        #region AmznSellerAccounts

        /// <summary>
        /// Returns every seller account row, ordered by SellerId, as a DataTable rather than a
        /// list. The optional connection and transaction let the read take place inside a caller's
        /// transaction.
        /// </summary>
        public DataTable GetAllAmznSellerAccounts(DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            string sql = @"SELECT * FROM " + TableNamesEnum.AmznSellerAccounts +
                 @" ORDER BY SellerId";

            // The query has no placeholders, so null is passed in place of a parameter array.
            DataTable dataTable = ExecuteSelectSQL(sql, null, dbConnection, dbTransaction);

            // Naming the table after its enum value lets the returned DataTable identify the
            // database table it came from.
            dataTable.TableName = TableNamesEnum.AmznSellerAccounts.ToString();

            return dataTable;
        }
        #endregion
    }
}
