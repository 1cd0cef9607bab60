/*
 * Stores Shopify product metafields, options and variants in SQL tables, and reads or deletes them
 * by the product's SP_SysId. Each Save method follows the same path: it selects the matching row
 * by Id when the object has one, and otherwise by a natural key. If nothing matches, it starts a
 * new row. It then copies the object's fields onto the row, stamps DateCreated only for a new row
 * and DateLastUpdated every time, and hands the same DataTable to SaveChanges. Queries build the
 * table name from ShopifyTableNamesEnum and fill parameters @p1 and @p2 through the array from
 * GetDbParameters, where dbp[0] pairs with @p1.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using System.Windows;
using Microsoft.Win32;
using Newtonsoft.Json;
using ShopifyShared.Model;
using Enumerable = System.Linq.Enumerable;

#endregion


namespace Main.DatabaseManager
{
	public abstract partial class BaseSQLServerDatabaseManagerType
    {
        private object createListingLock = new object();
        private object saveProfilesLock = new object();
        /// <summary>
        /// Keyed by the DataTable instance, so a lookup matches only that same table object, not
        /// another table with equal contents.
        /// </summary>
        private Dictionary<DataTable, string> mapOfIdentityColumnNameByDataTable = new Dictionary<DataTable, string>();
        private int DEFAULT_COMMAND_TIMEOUT_IN_SECS = 60;

        protected BaseSQLServerDatabaseManagerType()
        {
        }

        #region shopify

        #region shopify product metafield
        /// <summary>
        /// Upserts one metafield. When Id is null, the lookup key is MetafieldId. After an insert,
        /// the MetafieldId stored on the saved row is written back onto smf.
        /// </summary>
        public void SaveMetafield(ShopifyMetafield smf)
		{
			string sqlCommandString = string.Empty;

			if (smf.Id.HasValue)
				sqlCommandString = @"SELECT * FROM " + ShopifyTableNamesEnum.ShopifyMetafield + " WHERE Id = @p1";
			else
				sqlCommandString = @"SELECT * FROM " + ShopifyTableNamesEnum.ShopifyMetafield + " WHERE MetafieldId = @p1";

			// One parameter serves both lookups. Its value is chosen by the same Id test as the
			// query text, so the two tests must stay in step.
			DbParameter[] dbp = GetDbParameters(1);

			if (smf.Id.HasValue)
				dbp[0].Value = smf.Id.Value;
			else
				dbp[0].Value = smf.MetafieldId;

			DataTable dt = ExecuteSelectSQL(sqlCommandString, dbp);

			DataRow nextCoreRow = null;
			bool isNewRecord = false;
			// No match means an insert. If several rows match, only the first one is updated.
			if (dt.Rows.Count == 0)
			{
				isNewRecord = true;
				nextCoreRow = dt.NewRow();
				// A known Id is carried onto the new row. Without one, the Id column keeps
				// whatever NewRow gave it.
				if (smf.Id.HasValue)
					SetFieldValue(nextCoreRow, "Id", smf.Id.Value);
			}
			else
				nextCoreRow = dt.Rows[0];

			SetFieldValue(nextCoreRow, "SP_SysId", smf.SP_SysId);
			SetFieldValue(nextCoreRow, "SP_SysType", smf.SP_SysType);
			SetFieldValue(nextCoreRow, "CreatedAt", smf.CreatedAt);
            SetFieldValue(nextCoreRow, "Description", smf.Description);
            SetFieldValue(nextCoreRow, "Key", smf.Key);
			SetFieldValue(nextCoreRow, "Namespace", smf.Namespace);
			SetFieldValue(nextCoreRow, "OwnerId", smf.OwnerId);
			SetFieldValue(nextCoreRow, "OwnerResource", smf.OwnerResource);
			SetFieldValue(nextCoreRow, "UpdatedAt", smf.UpdatedAt);
			SetFieldValue(nextCoreRow, "Value", smf.Value);
			SetFieldValue(nextCoreRow, "ValueType", smf.ValueType);

			// DateCreated is set only on insert, so updates keep the original creation time. Both
			// stamps use UTC.
			if (isNewRecord)
				SetFieldValue(nextCoreRow, "DateCreated", DateTime.UtcNow);

			SetFieldValue(nextCoreRow, "DateLastUpdated", DateTime.UtcNow);

			// The row joins the table only after all of its fields are filled in.
			if (isNewRecord)
				dt.Rows.Add(nextCoreRow);

			if (isNewRecord)
			{
				// Passing the column name MetafieldId goes with the next line, which reads that
				// column back from the same row. Updates pass an empty name, and nothing is read
				// back.
				SaveChanges(dt, ShopifyTableNamesEnum.ShopifyMetafield.ToString(), null, null, "MetafieldId");
                smf.MetafieldId = Convert.ToInt64(nextCoreRow["MetafieldId"]);
			}
			else
			{
                SaveChanges(dt, ShopifyTableNamesEnum.ShopifyMetafield.ToString(), null, null, "");
            }
		}

		public void DeleteAllShopifyProductMetafields(long sysId)
		{
			// Only rows whose SP_SysType is 'Product' are removed. Metafields of other owner types
			// that share the same SP_SysId stay in place.
			string sqlCommandString = @"DELETE FROM " + ShopifyTableNamesEnum.ShopifyMetafield + " WHERE SP_SysId = @p1 AND SP_SysType = 'Product'";
			DbParameter[] dbp = GetDbParameters(1);
			dbp[0].Value = sysId;

			ExecuteSQL(sqlCommandString, dbp);
		}


		/// <summary>
		/// Returns every option row for one product. An unknown sysId yields an empty table, which
		/// is still named after ShopifyProductOption.
		/// </summary>
		public DataTable GetAllShopifyProductOptionsForSysId(long sysId)
		{
			string sqlCommandString = @"SELECT * FROM " + ShopifyTableNamesEnum.ShopifyProductOption + " WHERE SP_SysId = @p1";
			DbParameter[] dbp = GetDbParameters(1);
			dbp[0].Value = sysId;

			DataTable dt = ExecuteSelectSQL(sqlCommandString, dbp);
			dt.TableName = ShopifyTableNamesEnum.ShopifyProductOption.ToString();

			return dt;
		}

		/// <summary>
		/// Without an Id, an option is identified by its product SP_SysId plus Position. Saving a
		/// different option at the same position for the same product therefore overwrites that
		/// row.
		/// </summary>
		public void SaveShopifyProductOption(ShopifyProductOption spo)
		{
			string sqlCommandString = string.Empty;

			DbParameter[] dbp = null;
			if (spo.Id.HasValue)
			{
				sqlCommandString = @"SELECT * FROM " + ShopifyTableNamesEnum.ShopifyProductOption + " WHERE Id = @p1";
				dbp = GetDbParameters(1);
				dbp[0].Value = spo.Id.Value;
			}
			else
			{
				sqlCommandString = @"SELECT * FROM " + ShopifyTableNamesEnum.ShopifyProductOption + " WHERE SP_SysId = @p1 AND Position = @p2";
				dbp = GetDbParameters(2);
				dbp[0].Value = spo.SP_SysId;
				dbp[1].Value = spo.Position;
			}

			DataTable dt = ExecuteSelectSQL(sqlCommandString, dbp);

			DataRow nextCoreRow = null;
			bool isNewRecord = false;
			if (dt.Rows.Count == 0)
			{
				isNewRecord = true;
				nextCoreRow = dt.NewRow();
				if (spo.Id.HasValue)
					SetFieldValue(nextCoreRow, "Id", spo.Id);
			}
			else
				nextCoreRow = dt.Rows[0];

            // Option values are flattened into one column joined by "||". For example, the values
            // S, M and L become "S||M||L".
            string shopifyOptionValuesConcatted = string.Join("||", spo.Values);

			SetFieldValue(nextCoreRow, "SP_SysId", spo.SP_SysId);
            SetFieldValue(nextCoreRow, "Position", spo.Position);
            SetFieldValue(nextCoreRow, "ProductId", spo.ProductId);
            SetFieldValue(nextCoreRow, "Name", spo.Name);
            SetFieldValue(nextCoreRow, "Values", shopifyOptionValuesConcatted);

            if (isNewRecord)
				SetFieldValue(nextCoreRow, "DateCreated", DateTime.UtcNow);

			SetFieldValue(nextCoreRow, "DateLastUpdated", DateTime.UtcNow);

			if (isNewRecord)
				dt.Rows.Add(nextCoreRow);

			// Always saved with an empty column name, so no generated key is read back onto spo,
			// unlike the metafield and variant saves.
			SaveChanges(dt, ShopifyTableNamesEnum.ShopifyProductOption.ToString(), null, null, "");
        }

		public void DeleteAllShopifyProductOptions(long sysId)
		{
			string sqlCommandString = @"DELETE FROM " + ShopifyTableNamesEnum.ShopifyProductOption + " WHERE SP_SysId = @p1";
			DbParameter[] dbp = GetDbParameters(1);
			dbp[0].Value = sysId;

			ExecuteSQL(sqlCommandString, dbp);
		}

		public DataTable GetShopifyDefaultView()
		{
			// Joins variants to products on product SysId = variant SP_SysId.
			// GetShopifyVariantBySKU joins on product Id = variant ProductId instead.
			string sqlCommandString = @"SELECT * FROM " + ShopifyTableNamesEnum.ShopifyProductVariant + " spv INNER JOIN ShopifyProduct sp ON sp.SysId = spv.SP_SysId";

			DataTable dt = ExecuteSelectSQL(sqlCommandString);
			// Gives the result the same table name as GetShopifyVariantBySKU, since both return
			// variant columns with the product columns attached.
			dt.TableName = ShopifyTableNamesEnum.ShopifyProductVariant + "_WithProductInfo";

			return dt;
		}
        
		public DataTable GetAllShopifyProductVariantsForSysId(long sysId)
		{
			string sqlCommandString = @"SELECT * FROM " + ShopifyTableNamesEnum.ShopifyProductVariant + " WHERE SP_SysId = @p1";
			DbParameter[] dbp = GetDbParameters(1);
			dbp[0].Value = sysId;

			DataTable dt = ExecuteSelectSQL(sqlCommandString, dbp);
			dt.TableName = ShopifyTableNamesEnum.ShopifyProductVariant.ToString();

			return dt;
		}

		public DataTable GetAllUniqueShopifySKUs()
		{
            // Keeps only SKUs that occur on exactly one variant. For example, rows with SKUs A, A,
            // B and null give just B. Results are sorted ascending.
            string sqlCommandString = @"SELECT SKU FROM " + ShopifyTableNamesEnum.ShopifyProductVariant + " WHERE SKU IS NOT NULL GROUP BY SKU HAVING COUNT(*) = 1 ORDER BY SKU";
            DataTable dt = ExecuteSelectSQL(sqlCommandString);
			dt.TableName = ShopifyTableNamesEnum.ShopifyProductVariant + "_skus";

			return dt;
		}

		public DataTable GetShopifyVariantBySKU(string sku)
		{
			// Every variant with this SKU is returned joined to its product, so a SKU shared by
			// several variants yields several rows.
			string sqlCommandString = @"SELECT * FROM " + ShopifyTableNamesEnum.ShopifyProductVariant + " spv INNER JOIN ShopifyProduct sp ON sp.Id = spv.ProductId WHERE spv.SKU = @p1";
			DbParameter[] dbp = GetDbParameters(1);
			dbp[0].Value = sku;

			DataTable dt = ExecuteSelectSQL(sqlCommandString, dbp);
			dt.TableName = ShopifyTableNamesEnum.ShopifyProductVariant + "_WithProductInfo";

			return dt;
		}

		/// <summary>
		/// Follows the same upsert path as SaveMetafield. VariantId is the fallback lookup key and
		/// is written back onto spv after an insert.
		/// </summary>
		public void SaveShopifyProductVariant(ShopifyProductVariant spv)
		{
			string sqlCommandString = string.Empty;

			if (spv.Id.HasValue)
				sqlCommandString = @"SELECT * FROM " + ShopifyTableNamesEnum.ShopifyProductVariant + " WHERE Id = @p1";
			else
				sqlCommandString = @"SELECT * FROM " + ShopifyTableNamesEnum.ShopifyProductVariant + " WHERE VariantId = @p1";

			DbParameter[] dbp = GetDbParameters(1);

			if (spv.Id.HasValue)
				dbp[0].Value = spv.Id.Value;
			else
				dbp[0].Value = spv.VariantId;
			
			DataTable dt = ExecuteSelectSQL(sqlCommandString, dbp);

			DataRow nextCoreRow = null;
			bool isNewRecord = false;
			if (dt.Rows.Count == 0)
			{
				isNewRecord = true;
				nextCoreRow = dt.NewRow();
				if(spv.Id.HasValue)
					SetFieldValue(nextCoreRow, "Id", spv.Id.Value);
			}
			else
				nextCoreRow = dt.Rows[0];

			SetFieldValue(nextCoreRow, "SP_SysId", spv.SP_SysId);
			SetFieldValue(nextCoreRow, "ProductId", spv.ProductId);
			SetFieldValue(nextCoreRow, "Barcode", spv.Barcode);
			SetFieldValue(nextCoreRow, "CompareAtPrice", spv.CompareAtPrice);
			SetFieldValue(nextCoreRow, "CreatedAt", spv.CreatedAt);
			SetFieldValue(nextCoreRow, "FulfillmentService", spv.FulfillmentService);
			SetFieldValue(nextCoreRow, "Grams", spv.Grams);
			// A missing InventoryManagement is stored as an empty string rather than left unset. A
			// present one is stored as its enum name.
			if(spv.InventoryManagement.HasValue)
				SetFieldValue(nextCoreRow, "InventoryManagement", spv.InventoryManagement.ToString());
			else
				SetFieldValue(nextCoreRow, "InventoryManagement", string.Empty);
			SetFieldValue(nextCoreRow, "InventoryPolicy", spv.InventoryPolicy);
			SetFieldValue(nextCoreRow, "InventoryQuantity", spv.InventoryQuantity);
			SetFieldValue(nextCoreRow, "OldInventoryQuantity", spv.OldInventoryQuantity);
			SetFieldValue(nextCoreRow, "Option1", spv.Option1);
			SetFieldValue(nextCoreRow, "Option2", spv.Option2);
			SetFieldValue(nextCoreRow, "Option3", spv.Option3);
			SetFieldValue(nextCoreRow, "Position", spv.Position);
			SetFieldValue(nextCoreRow, "Price", spv.Price);
			SetFieldValue(nextCoreRow, "RequiresShipping", spv.RequiresShipping);
			SetFieldValue(nextCoreRow, "SKU", spv.SKU);
			SetFieldValue(nextCoreRow, "Taxable", spv.Taxable);
			SetFieldValue(nextCoreRow, "TaxCode", spv.TaxCode);
			SetFieldValue(nextCoreRow, "Title", spv.Title);
			SetFieldValue(nextCoreRow, "UpdatedAt", spv.UpdatedAt);
			SetFieldValue(nextCoreRow, "Weight", spv.Weight);
			// WeightUnit is stored by its ToString text, not its numeric value.
			SetFieldValue(nextCoreRow, "WeightUnit", spv.WeightUnit.ToString());
			
			if (isNewRecord)
				SetFieldValue(nextCoreRow, "DateCreated", DateTime.UtcNow);

			SetFieldValue(nextCoreRow, "DateLastUpdated", DateTime.UtcNow);

			if (isNewRecord)
				dt.Rows.Add(nextCoreRow);

			if (isNewRecord)
			{
				SaveChanges(dt, ShopifyTableNamesEnum.ShopifyProductVariant.ToString(), null, null, "VariantId");
				spv.VariantId = Convert.ToInt64(nextCoreRow["VariantId"]);
			}
			else
				SaveChanges(dt, ShopifyTableNamesEnum.ShopifyProductVariant.ToString(), null, null, "");
		
		}


		public void DeleteAllShopifyProductVariants(long sysId)
		{
			string sqlCommandString = @"DELETE FROM " + ShopifyTableNamesEnum.ShopifyProductVariant + " WHERE SP_SysId = @p1";
			DbParameter[] dbp = GetDbParameters(1);
			dbp[0].Value = sysId;

			ExecuteSQL(sqlCommandString, dbp);
		}

        /// <summary>
        /// Removes one variant by VariantId, leaving the product and its other variants in place.
        /// </summary>
        public void DeleteShopifyProductVariant(long variantId)
        {
			string sqlCommandString = @"DELETE FROM " + ShopifyTableNamesEnum.ShopifyProductVariant + " WHERE VariantId = @p1";
			DbParameter[] dbp = GetDbParameters(1);
			dbp[0].Value = variantId;

			ExecuteSQL(sqlCommandString, dbp);
        }

		/// <summary>
		/// Deletes images, metafields, options and variants keyed by sysId first, and the product
		/// row last. The metafield step removes only rows tagged 'Product'.
		/// </summary>
		public void DeleteShopifyProductAndAllSubObjects(long sysId)
		{
			DeleteAllShopifyProductImages(sysId);
			DeleteAllShopifyProductMetafields(sysId);
			DeleteAllShopifyProductOptions(sysId);
			DeleteAllShopifyProductVariants(sysId);
			DeleteShopifyProduct(sysId);
        }
        #endregion

        #endregion
    }
}
