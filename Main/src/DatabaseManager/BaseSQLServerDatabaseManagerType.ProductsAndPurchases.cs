/*
 * Reads and writes pictures, products, product descriptions, purchases and purchase lines through
 * the shared select, parameter and save helpers of the partial class, and builds the join SQL for
 * the bulk lister and bulk relist views. Each save loads the matching row, or an empty table, into
 * a DataTable, creates a row when none exists, copies the data object's fields with SetFieldValue
 * and hands the table to SaveChanges. A key-column name goes to SaveChanges only for inserts, and
 * the new key is then read back from the row into the data object. Callers may pass an open
 * connection and transaction, which are forwarded to every nested query, so a product or purchase
 * and its dependent rows can be written in one unit.
 */
using Common;
using Common.DataObject;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.Common;
using Main.DataObject;
using Main.ViewModel;

namespace Main.DatabaseManager
{
	public abstract partial class BaseSQLServerDatabaseManagerType
	{
		#region Pictures

		/// <summary>
		/// Updates a record, or inserts a new one, with a new pictureID
		/// </summary>
		/// <param name="pictureDO"></param>
		/// <param name="dbConnection"></param>
		/// <param name="dbTransaction"></param>
		/// <returns>the PictureID, or -1 on error</returns>
		public long SavePicture(PictureDOType pictureDO, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
		{
			// The response object only collects the exception text and the elapsed time; it is
			// never returned, so callers see only the PictureID or -1.
			MySqlResponseType response = new MySqlResponseType();
			response.PerformanceDataObject.EntityName = EntityNameEnum.picture;

			DateTime startTime = DateTime.UtcNow;
			try
			{
				string sql = "SELECT * FROM " + TableNamesEnum.Pictures + SharedNonUIConstantsType.WHERE + @"PictureID = @p1";
				DbParameter[] sqlParameters = GetDbParameters(1);
				sqlParameters[0].Value = pictureDO.PictureID;
				// The select doubles as an existence check: a row returned means update, no row
				// means insert. A PictureID of 0 or of a deleted picture therefore leads to an
				// insert.
				DataTable dt = ExecuteSelectSQL(sql, sqlParameters, dbConnection, dbTransaction);
				// A null table means the select itself failed, so nothing is written and -1 is
				// returned.
				if (dt == null)
				{
					return -1;
				}

				DataRow dr = null;
				bool isNew = false;
				if (dt.Rows.Count > 0)
				{
					dr = dt.Rows[0];
				}
				else
				{
					isNew = true;
					dr = dt.NewRow();
				}

				SetFieldValue(dr, "LocalComputerName", pictureDO.LocalComputerName);
				SetFieldValue(dr, "LocalPath", pictureDO.LocalPath);
				SetFieldValue(dr, "UploadedPath", pictureDO.UploadedPath);
				SetFieldValue(dr, "PictureSource", pictureDO.PictureSource);
				SetFieldValue(dr, "UseByDate", pictureDO.UseByDate);
				SetFieldValue(dr, "DateUploaded", pictureDO.DateUploaded);
				SetFieldValue(dr, "CreationDate", pictureDO.CreationDate);
				SetFieldValue(dr, "LastModificationDate", pictureDO.LastModificationDate);
				SetFieldValue(dr, "Title", pictureDO.PictureTitle);
				// Every save clears the re-upload flag, whatever the data object holds.
				SetFieldValue(dr, "ReUploadNeeded", false);
				// Non-positive sizes are stored as NULL rather than as a number: a width of 0 is
				// written as NULL, a width of 800 as 800.
				SetFieldValue(dr, "LocalImageWidth", pictureDO.LocalImageWidth <= 0 ? (int?)null : pictureDO.LocalImageWidth);
				SetFieldValue(dr, "LocalImageHeight", pictureDO.LocalImageHeight <= 0 ? (int?)null : pictureDO.LocalImageHeight);

				SetFieldValue(dr, "PictureLastModifiedOn", pictureDO.PictureLastModifiedOn);
				SetFieldValue(dr, "UploadTimeInSecs", pictureDO.UploadTimeInSecs);
				SetFieldValue(dr, "UploadErrorMessage", pictureDO.UploadErrorMessage);

				// Only the insert passes the key column to SaveChanges; the update passes an empty
				// name because the row already holds its key.
				if (isNew)
				{
					dt.Rows.Add(dr);
					SaveChanges(dt, TableNamesEnum.Pictures.ToString(), dbConnection, dbTransaction, "PictureID");
				}
				else
				{
					SaveChanges(dt, TableNamesEnum.Pictures.ToString(), dbConnection, dbTransaction, "");
				}

				// The key is read back from the row after the save and copied into the data
				// object, so a following save of the same object becomes an update. If the column
				// does not hold a long, the cast yields null, .Value throws, and the catch below
				// leads to -1.
				pictureDO.PictureID = (dr["PictureID"] as long?).Value;
				return pictureDO.PictureID;
			}
			catch (Exception exc)
			{
				response.AddExceptionMessage(exc);
				// Errors are not rethrown; after HandleException the method falls through to the
				// -1 return.
				HandleException(exc);
			}
			finally
			{
				// Runs on every exit, including the early returns, so the timing covers the whole
				// call.
				response.PerformanceDataObject.TotalExecutionTimeInMS = (DateTime.UtcNow - startTime).TotalMilliseconds;
			}

			return -1;
		}
		#endregion

		#region ProductPictures
		/// <summary>
		/// Returns a list of all picture objects for a specific productID
		/// </summary>
		/// <param name="productID"></param>
		/// <returns></returns>
		public DataTable GetProductPictures(long productID)
		{
			// Ordered by Sno so that callers receive the pictures in their stored sequence.
			string sql = @"SELECT * FROM " + TableNamesEnum.ProductPictures +
				" WHERE ProductID = @p1 ORDER BY Sno";
			DbParameter[] sqlParameters = GetDbParameters(1);
			sqlParameters[0].Value = productID;

			DataTable dtPictures = ExecuteSelectSQL(sql, sqlParameters);

			return dtPictures;

		}

		#endregion



		#region Product
		/// <summary>
		/// 
		/// </summary>
		/// <param name="productID"></param>
		/// <param name="dbConnection">optional, use when the calling method has already created a connection.</param>
		/// <param name="dbTransaction">optional, use when the calling method has already created a transaction.</param>
		/// <returns></returns>
		public DataTable GetProductByID(long productID, DbConnection dbConnection = null,
			DbTransaction dbTransaction = null)
		{
			string sql = @"SELECT * FROM " + TableNamesEnum.Products +
				" WHERE ProductID = @p1";
			DbParameter[] sqlParameters = GetDbParameters(1);
			sqlParameters[0].Value = productID;

			// Returns the table as given by ExecuteSelectSQL; an unknown ID gives a table with no
			// rows, which SaveProductChangesDoneInWLNEW treats as the signal to insert.
			DataTable dtPictures = ExecuteSelectSQL(sql, sqlParameters, dbConnection, dbTransaction);
			return dtPictures;

		}

		/// <summary>
		/// Returns all products with the given SKU
		/// </summary>
		/// <param name="sku"></param>
		/// <param name="dbConnection"></param>
		/// <param name="dbTransaction"></param>
		/// <returns></returns>
		public DataTable GetAllProductsBySKU(string sku, DbConnection dbConnection = null,
			DbTransaction dbTransaction = null)
		{
			string sql = @"SELECT * FROM " + TableNamesEnum.Products +
				" WHERE SKU = @p1 ORDER BY ProductID";
			DbParameter[] sqlParameters = GetDbParameters(1);
			sqlParameters[0].Value = sku;

			DataTable dt = ExecuteSelectSQL(sql, sqlParameters, dbConnection, dbTransaction);
			return dt;
		}

		/// <summary>
		/// Keeps at most one description row per product in sync with the product's description.
		/// The stored text is the part returned by
		/// BLManager.ExtractWLDescriptionFromeBayDescription, not the full description. The row is
		/// deleted, inserted, updated or left alone depending on whether a row exists and whether
		/// that text is blank.
		/// </summary>
		public void SaveProductDescription(ProductDOType productDO, out bool WLLogoFoundAndRemoved, DbConnection dbConnection = null,
			DbTransaction dbTransaction = null)
		{
			WLLogoFoundAndRemoved = false;

			// get the description
			string sql = @"SELECT * FROM " + TableNamesEnum.ProductsDescription +
				@" WHERE ProductID = @p1";
			DbParameter[] sqlParameters = GetDbParameters(1);
			sqlParameters[0].Value = productDO.ProductID;
			DataTable dt = ExecuteSelectSQL(sql, sqlParameters, dbConnection, dbTransaction);
			// A failed select ends the call without changing the description table.
			if (dt == null)
			{ return; }
			// now save or delete this description
			bool isLogoDescriptionFound;
			// The logo flag returned here is not used later in this method.
			string html = BLManager.ExtractWLDescriptionFromeBayDescription(productDO.Description, out isLogoDescriptionFound);
			DataRow dr = null;

			if (dt.Rows.Count > 0)
			{ // if a row exists with this ProductID and html is empty, delete it
				dr = dt.Rows[0];
				// A blank extracted text removes the existing row, so a product whose description
				// is cleared leaves no empty row behind.
				if (string.IsNullOrWhiteSpace(html))
				{
					dr.Delete();
					SaveChanges(dt, TableNamesEnum.ProductsDescription.ToString(), dbConnection, dbTransaction, "");
					return;
				}
			}
			else
			{ // if no row exists and html is not null, then add a new row
				if (string.IsNullOrWhiteSpace(html))
				{
					return; // we are done, no rows in table and html is empty
				}
				dr = dt.NewRow();
				// The new row is attached before its fields are set; SaveChanges below sees it as
				// an insert.
				dt.Rows.Add(dr);
			}

			// ProductID is written in both the insert and update paths, so a new row gets its
			// owner.
			SetFieldValue(dr, "ProductID", productDO.ProductID);
			SetFieldValue(dr, "Description", html);

			// An empty key name is passed because this table's rows are found by ProductID and no
			// generated key is read back.
			SaveChanges(dt, TableNamesEnum.ProductsDescription.ToString(), dbConnection, dbTransaction, "");
		}

		/// <summary>
		/// Saves the product and its description
		/// </summary>
		/// <param name="productDO"></param>
		/// <returns></returns>
		internal string SaveProductChangesDoneInWLNEW(ProductDOType productDO)
		{
			// Saves the product row and then its description, outside any caller transaction: null
			// connection and transaction are passed to both saves.
			long newProductID = productDO.ProductID;

			#region Save Product
			// Selecting by the object's ProductID decides insert or update: an ID with no row,
			// such as 0, produces a new product.
			DataTable dt = GetProductByID(productDO.ProductID);

			DataRow drProduct = null;
			bool isProductNew = false;

			if (dt.Rows.Count == 0)
			{
				isProductNew = true;
				drProduct = dt.NewRow();
			}
			else
			{
				drProduct = dt.Rows[0];
			}

			UpdateProductData(drProduct, productDO);

			bool readyForDescriptionSave = false;

			if (isProductNew)
			{
				dt.Rows.Add(drProduct);
				// The boolean from SaveChanges gates the description save, so a failed product
				// save leaves the description untouched.
				readyForDescriptionSave = SaveChanges(dt, TableNamesEnum.Products.ToString(), null, null, "ProductID");
			}
			else
			{
				readyForDescriptionSave = SaveChanges(dt, TableNamesEnum.Products.ToString(), null, null, "");
			}

			if (readyForDescriptionSave)
			{
				// For a new product the generated key is copied back into the object before
				// SaveProductDescription uses it as the description's ProductID.
				productDO.ProductID = (drProduct["ProductID"] as long?).Value;
				bool WLLogoFoundAndRemoved = false;
				SaveProductDescription(productDO, out WLLogoFoundAndRemoved);
            }
			#endregion

			// The return value is always empty; callers learn of a failed product save only by the
			// description not being saved.
			return string.Empty;
		}
		/// <summary>
		/// Copies the product fields onto a row that may be new or existing; it neither adds the
		/// row to its table nor saves it.
		/// </summary>
		private void UpdateProductData(DataRow drProduct, ProductDOType productDO)
		{
			SetFieldValue(drProduct, "Title", productDO.Title);
			SetFieldValue(drProduct, "SubTitle", productDO.SubTitle);

			SetFieldValue(drProduct, "ConditionDescription", productDO.ConditionDescription);

			// Lot sizes of 1 or less are stored as 0: a lot size of 1 is written as 0, a lot size
			// of 6 as 6.
			SetFieldValue(drProduct, "LotSize", productDO.LotSize > 1 ? productDO.LotSize : 0);
			SetFieldValue(drProduct, "MeasurementSystem", productDO.MeasurementSystem);

			SetFieldValue(drProduct, "PackageLength", productDO.PackageLength);
			SetFieldValue(drProduct, "PackageWidth", productDO.PackageWidth);
			SetFieldValue(drProduct, "PackageHeight", productDO.PackageHeight);
			SetFieldValue(drProduct, "WeightMajor", productDO.WeightMajor);
			SetFieldValue(drProduct, "WeightMinor", productDO.WeightMinor);

			SetFieldValue(drProduct, "MetricPackageLength", productDO.MetricPackageLength);
			SetFieldValue(drProduct, "MetricPackageWidth", productDO.MetricPackageWidth);
			SetFieldValue(drProduct, "MetricPackageHeight", productDO.MetricPackageHeight);
			SetFieldValue(drProduct, "MetricWeightMajor", productDO.MetricWeightMajor);
			SetFieldValue(drProduct, "MetricWeightMinor", productDO.MetricWeightMinor);

			SetFieldValue(drProduct, "UPC", productDO.UPC);

			SetFieldValue(drProduct, "ISBN", productDO.ISBN);
			SetFieldValue(drProduct, "ISBN_13", productDO.ISBN_13);
			SetFieldValue(drProduct, "EAN", productDO.EAN);

			SetFieldValue(drProduct, "ASIN", productDO.ASIN);
			SetFieldValue(drProduct, "Brand", productDO.Brand);
			SetFieldValue(drProduct, "MPN", productDO.MPN);

			SetFieldValue(drProduct, "eBayProductReferenceID", productDO.eBayProductReferenceID);
			SetFieldValue(drProduct, "eBayProductID", productDO.eBayProductID);
			SetFieldValue(drProduct, "eBayProductDetailsURL", productDO.eBayProductDetailsURL);

			SetFieldValue(drProduct, "TrackInventory", productDO.TrackInventory);
			SetFieldValue(drProduct, "SKU", productDO.SKU);
			// The object's QtyInStock is stored in the TotalQtyInStock column.
			SetFieldValue(drProduct, "TotalQtyInStock", productDO.QtyInStock);
			SetFieldValue(drProduct, "AverageUnitCost", productDO.AverageUnitCost);
			SetFieldValue(drProduct, "IsObsolete", productDO.IsObsolete);

			SetFieldValue(drProduct, "ConsignorID", productDO.ConsignorID);
			SetFieldValue(drProduct, "ConsignorPolicyID", productDO.ConsignorPolicyID);

			SetFieldValue(drProduct, "AdTemplateID", productDO.AdTemplateID);

			SetFieldValue(drProduct, "CFNamesAndValues", productDO.CFNamesAndValues);
			SetFieldValue(drProduct, "StorageLocationBin", productDO.StorageLocationBin);

			SetFieldValue(drProduct, "InventoryID", productDO.InventoryID);
		}

		/// <summary>
		/// Builds 10-character strings from the 63 letters, digits and underscore, retrying until
		/// no product row carries that SKU.
		/// </summary>
		public string GenerateRandomSKU()
		{
			string chars = "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789_";
			const int SKU_LEN = 10;
			// A new Random per call is seeded from the clock.
			Random random = new Random();

			string result = string.Empty;
			while (true)
			{
				result = string.Empty;
				// The string is rebuilt from scratch on each retry, so a rejected candidate leaves
				// nothing behind.
				for (int i = 0; i < SKU_LEN; i++)
				{
					int rnum = random.Next(0, chars.Length);
					result += chars[rnum].ToString();
				}

				DataTable dt = GetAllProductsBySKU(result);
				// A null table also ends the loop, so a failed lookup returns an unchecked
				// candidate instead of retrying forever.
				if (dt == null || dt.Rows.Count == 0)
				{
					break;
				}
			}

			return result;
		}

		/// <summary>
		/// Returns all products whose RevisedFromProductID is the given productID
		/// </summary>
		/// <param name="productID"></param>
		/// <param name="dbConnection"></param>
		/// <param name="dbTransaction"></param>
		/// <returns></returns>
		public DataTable GetAllProductsRevisedFromThisProduct(long productID, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
		{
			// Finds the products whose RevisedFromProductID points at this product; an ID with
			// none gives an empty table.
			string sql = @"SELECT * FROM " + TableNamesEnum.Products +
				" WHERE RevisedFromProductID = @p1";
			DbParameter[] sqlParameters = GetDbParameters(1);
			sqlParameters[0].Value = productID;

			DataTable dt = ExecuteSelectSQL(sql, sqlParameters, dbConnection, dbTransaction);
			return dt;
		}

		#endregion

		#region Pictures and ProductPictures
		/// <summary>
		/// Compares all the paths of the passed productPictureDO with the paths of the passed drProduct in the Products table.
		/// Returns true if the two sets match, otherwise returns false
		/// </summary>
		/// <param name="productPictureDO"></param>
		/// <param name="drProduct"></param>
		/// <returns></returns>
		private bool ComparePictures(ProductPictureDOType productPictureDO, DataRow drProduct)
		{
			bool result = true;

			// Convert.ToInt64 accepts whatever numeric type the ProductID column holds.
			long productID = System.Convert.ToInt64(drProduct["ProductID"]);
			DataTable dtAllPictures = GetAllPicturesForProduct(productID);
			// Sets hold the distinct non-blank paths from the table, so duplicate rows count once
			// in the size checks below.
			HashSet<string> localPathsInTable = new HashSet<string>();
			HashSet<string> uploadedPathsInTable = new HashSet<string>();
			foreach (DataRow dr in dtAllPictures.Rows)
			{
				if (!string.IsNullOrWhiteSpace(dr["LocalPath"] as string))
				{
					localPathsInTable.Add(dr["LocalPath"] as string);
				}
				if (!string.IsNullOrWhiteSpace(dr["UploadedPath"] as string))
				{
					uploadedPathsInTable.Add(dr["UploadedPath"] as string);
				}
			}

			int numberOfProductPictures = 0;
			// Blank entries are skipped and not counted, so an object listing "a", "" and "b"
			// counts 2 uploaded paths.
			foreach (string uploadedPath in productPictureDO.UploadedPaths)
			{
				if (string.IsNullOrWhiteSpace(uploadedPath))
				{
					continue;
				}
				numberOfProductPictures++;
				if (!uploadedPathsInTable.Contains(uploadedPath))
				{
					result = false;
					break;
				}
			}
			// A missing uploaded path does not decide the result; the local paths get their own
			// full comparison. For example, object uploaded paths a and c against table paths a
			// and b fail on c and fall back to local paths.
			if (result == false)
			{
				//try comparing local paths
				result = true;
				int numberOfLocalPaths = 0;
				foreach (string localPath in productPictureDO.LocalPaths)
				{
					if (string.IsNullOrWhiteSpace(localPath))
					{
						continue;
					}
					numberOfLocalPaths++;
					if (!localPathsInTable.Contains(localPath))
					{
						result = false;
						break;
					}
				}
				if (result == true)
				{
					// Every local path being found is not enough; the counts must also match, so
					// an object with local path x against table paths x and y returns false.
					if (numberOfLocalPaths != localPathsInTable.Count)
					{
						result = false;
					}
				}
			}
			else
			{
				// Reached only when every uploaded path was found. A count mismatch then gives
				// false without trying local paths. An object with no uploaded paths and a table
				// with none gives 0 equal to 0, which is true.
				if (numberOfProductPictures != uploadedPathsInTable.Count)
				{
					result = false;
				}
			}

			return result;
		}


		#endregion

		#region Add EbayImx
		#region Bulk Lister
		/// <summary>
		/// The correlated subquery keeps, for each product, the listing rows whose StartTime equals
		/// that product's latest StartTime.
		/// </summary>
		public string GetBulkListerViewSQLWhereClause()
		{
			// GetTablePrefix supplies the aliases used both here and in the joined SQL, so the two
			// methods must be used together for the aliases to resolve.
			string tableProducts = GetTablePrefix(TableNamesEnum.Products);
			string tableListing = GetTablePrefix(TableNamesEnum.Listing);
			string result = tableListing + @".StartTime = (SELECT MAX(StartTime) FROM " +
				TableNamesEnum.Listing + @" WHERE ProductID = " + tableProducts + @".ProductID)";
			return result;
		}
		/// <summary>
		/// Returns SQL text only; nothing is executed here. Each product is joined to its listings,
		/// and the WHERE clause reduces that to the latest listing. The inner join leaves out
		/// products that have no listing.
		/// </summary>
		public string GetBulkListerViewSQL()
		{
			string tableProducts = GetTablePrefix(TableNamesEnum.Products);
			string tableListing = GetTablePrefix(TableNamesEnum.Listing);
			string sqlColumns = string.Empty;
			sqlColumns += tableProducts + @".Title" + @", ";
			sqlColumns += tableProducts + @".ProductID" + @", ";
			sqlColumns += tableListing + @".ListingID" + @", ";
			sqlColumns += tableListing + @".ListingType" + @", ";
			sqlColumns += tableListing + @".ListingStatus" + @", ";
			sqlColumns += tableListing + @".Site" + @", ";
			sqlColumns += tableListing + @".eBayUserID" + @", ";
			sqlColumns += tableListing + @".OriginalPrice" + @", ";
			sqlColumns += tableListing + @".StartPrice" + @", ";
			sqlColumns += tableListing + @".BuyItNowPrice" + @", ";
			sqlColumns += tableListing + @".ReservePrice" + @", "; 
			// The separators change from comma-space to a bare comma here; both are valid in the
			// select list.
			sqlColumns += tableListing + @".ListingDuration" + @",";
			sqlColumns += tableListing + @".Quantity" + @",";
			sqlColumns += tableListing + @".PrimaryCategoryID" + @",";
			sqlColumns += tableListing + @".SecondaryCategory_CategoryID" + @",";
			sqlColumns += tableListing + @".Storefront_StoreCategoryID" + @",";
			sqlColumns += tableListing + @".Storefront_StoreCategory2ID" + @",";
			sqlColumns += tableListing + @".WLPaymentProfileID" + @",";
			sqlColumns += tableListing + @".WLShippingProfileID" + @",";
			sqlColumns += tableListing + @".WLReturnProfileID";

			string sql = @"SELECT " + sqlColumns + " FROM " + TableNamesEnum.Products +
				" " + tableProducts + " INNER JOIN " +
				TableNamesEnum.Listing + " " + tableListing + @" ON " + tableListing +
				".ProductID = " + tableProducts + @".ProductID" +
				SharedNonUIConstantsType.WHERE + GetBulkListerViewSQLWhereClause();

			return sql;
		}
		#endregion

		#region BulkRelist
		/// <summary>
		/// Same columns as the bulk lister view plus QuantityAvailable, but without the
		/// latest-listing filter, so every listing row with a product is returned.
		/// </summary>
		public string GetBulkRelistViewSQL()
		{
			string tableProducts = GetTablePrefix(TableNamesEnum.Products);
			string tableListing = GetTablePrefix(TableNamesEnum.Listing);
			string sqlColumns = string.Empty;
			sqlColumns += tableProducts + @".Title" + @", ";
			sqlColumns += tableProducts + @".ProductID" + @", ";
			sqlColumns += tableListing + @".ListingID" + @", ";
			sqlColumns += tableListing + @".ListingType" + @", ";
			sqlColumns += tableListing + @".ListingStatus" + @", ";
			sqlColumns += tableListing + @".Site" + @", ";
			sqlColumns += tableListing + @".eBayUserID" + @", ";
			sqlColumns += tableListing + @".OriginalPrice" + @", ";
			sqlColumns += tableListing + @".StartPrice" + @", ";
			sqlColumns += tableListing + @".BuyItNowPrice" + @", ";
			sqlColumns += tableListing + @".ReservePrice" + @", "; 
			sqlColumns += tableListing + @".ListingDuration" + @",";
			sqlColumns += tableListing + @".Quantity" + @",";
			sqlColumns += tableListing + @".QuantityAvailable" + @",";
			sqlColumns += tableListing + @".PrimaryCategoryID" + @",";
			sqlColumns += tableListing + @".SecondaryCategory_CategoryID" + @",";
			sqlColumns += tableListing + @".Storefront_StoreCategoryID" + @",";
			sqlColumns += tableListing + @".Storefront_StoreCategory2ID" + @",";
			sqlColumns += tableListing + @".WLPaymentProfileID" + @",";
			sqlColumns += tableListing + @".WLShippingProfileID" + @",";
			sqlColumns += tableListing + @".WLReturnProfileID";

			string sql = @"SELECT " + sqlColumns + " FROM " + TableNamesEnum.Listing +
				" " + tableListing + @" INNER JOIN " +
				TableNamesEnum.Products + @" " + tableProducts + @" " +
				@"ON " + tableProducts + @".ProductID = " + tableListing + @".ProductID";

			return sql;
		}
		#endregion


		#endregion

		#region Product
		/// <summary>
		/// Returns an empty string when the select fails or no description row exists. A NULL
		/// Description comes back as null, because the as cast turns DBNull into null.
		/// </summary>
		internal string GetProductDescriptionAsString(long productID, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
		{
			string sql = @"SELECT Description FROM " + TableNamesEnum.ProductsDescription +
				@" WHERE ProductID = @p1";
			DbParameter[] sqlParameters = GetDbParameters(1);
			sqlParameters[0].Value = productID;
			DataTable dt = ExecuteSelectSQL(sql, sqlParameters, dbConnection, dbTransaction);
			if (dt == null)
			{ return string.Empty; }

			if (dt.Rows.Count == 0)
			{ return string.Empty; }

			return dt.Rows[0]["Description"] as string;
		}
		/// <summary>
		/// Unlike the string version, returns the whole table, so a failed select gives null and a
		/// missing description gives zero rows.
		/// </summary>
		internal DataTable GetProductDescription(long productID, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
		{
			string sql = @"SELECT * FROM " + TableNamesEnum.ProductsDescription +
				@" WHERE ProductID = @p1";
			DbParameter[] sqlParameters = GetDbParameters(1);
			sqlParameters[0].Value = productID;
			return ExecuteSelectSQL(sql, sqlParameters, dbConnection, dbTransaction);
		}
		#endregion

		#region Purchases
		/// <summary>
		/// Saves the purchase header and then its transaction lines, with the same connection and
		/// transaction, so a caller's transaction covers both.
		/// </summary>
		public void SavePurchase(PurchaseDO purchase, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
		{
			DataTable dt;
			// Only a positive PurchaseID is looked up; any other value goes straight to the insert
			// path.
			if (purchase.PurchaseID > 0)
			{
				string sql = "SELECT * FROM " + TableNamesEnum.Purchases + " WHERE PurchaseID = @p1";
				DbParameter[] sqlParameters = GetDbParameters(1);
				sqlParameters[0].Value = purchase.PurchaseID;

				dt = ExecuteSelectSQL(sql, sqlParameters, dbConnection, dbTransaction);
			}
			else
			{
				string whereClause = "PurchaseID = -1";
				// The impossible condition PurchaseID = -1 is used to get a table with the
				// Purchases schema and no rows, ready for a new row.
				dt = GetEmptyDataTable(TableNamesEnum.Purchases, whereClause, dbConnection, dbTransaction);
			}
			if (dt == null)
			{ return; }

			DataRow dr;
			bool isNew = false;

			// A positive PurchaseID with no stored row is also inserted as new.
			if (dt.Rows.Count == 0)
			{
				dr = dt.NewRow();
				isNew = true;
			}
			else
			{
				dr = dt.Rows[0];
			}

			SetFieldValue(dr, "SupplierID", purchase.SupplierID);
			SetFieldValue(dr, "PurchaseDate", purchase.PurchaseDate);
			SetFieldValue(dr, "TotalAmount", purchase.TotalAmount);
			SetFieldValue(dr, "InvoiceNbr", purchase.InvoiceNbr);


			if (isNew)
			{
				dt.Rows.Add(dr);
				SaveChanges(dt, TableNamesEnum.Purchases.ToString(), dbConnection, dbTransaction, "PurchaseID");
				// The generated key is copied into the object before the lines are saved, because
				// each line row stores it as its PurchaseID.
				purchase.PurchaseID = Convert.ToInt64(dr["PurchaseID"]);
			}
			else
			{
				SaveChanges(dt, TableNamesEnum.Purchases.ToString(), dbConnection, dbTransaction, "");
			}

			// Runs after the header save, in both paths, so the lines always carry the final
			// PurchaseID.
			SavePurchaseTransactions(purchase.PurchaseID, purchase.PurchaseTransactions.AsList(), dbConnection, dbTransaction);
		}

		/// <summary>
		/// Filters are optional: a supplierID or productID of 0 or less, or a null date, leaves
		/// that condition out. The left join keeps purchases without a supplier, with a null
		/// SupplierName.
		/// </summary>
		public DataTable GetAllPurchases(long supplierID, DateTime? fromPurchaseDate, DateTime? tillPurchaseDate, long productID, DbConnection dbConnection = null,
			DbTransaction dbTransaction = null)
		{
			string sql = @"SELECT p.*, s.SupplierName FROM " + TableNamesEnum.Purchases + " p LEFT OUTER JOIN Suppliers s ON s.SupplierID = p.SupplierID";
			if (productID > 0)
			{
				// The line join is added only when filtering by product, so a purchase without a
				// matching line for that product is left out.
				sql += @" INNER JOIN PurchaseTransactions pt ON pt.PurchaseID = p.PurchaseID";
			}

			int numParameters = 0;
			string whereClause = string.Empty;
			if (supplierID > 0)
			{
				// Parameter names are numbered in the order the conditions are added, and the
				// values below are assigned in that same order. With no supplier, a from date and
				// product 7, the clause is p.PurchaseDate >= @p1 AND pt.ProductID = @p2, with
				// values [fromDate, 7].
				whereClause += "p.SupplierID = @p" + (numParameters + 1);
				numParameters++;
			}
			if (fromPurchaseDate != null)
			{
				if (!string.IsNullOrWhiteSpace(whereClause))
					whereClause += " AND ";
				whereClause += "p.PurchaseDate >= @p" + (numParameters + 1);
				numParameters++;
			}
			if (tillPurchaseDate != null)
			{
				if (!string.IsNullOrWhiteSpace(whereClause))
					whereClause += " AND ";
				whereClause += "PurchaseDate <= @p" + (numParameters + 1);
				numParameters++;
			}
			if (productID > 0)
			{
				if (!string.IsNullOrWhiteSpace(whereClause))
					whereClause += " AND ";
				whereClause += "pt.ProductID = @p" + (numParameters + 1);
				numParameters++;
			}
			if (!string.IsNullOrWhiteSpace(whereClause))
			{
				sql += " WHERE " + whereClause;
			}

			sql += " ORDER BY PurchaseDate DESC";

			// With no filters no parameter array is built and null is passed to ExecuteSelectSQL.
			DbParameter[] sqlParameters = null;
			if (numParameters > 0)
			{
				// The four conditions here must stay in the same order as those building the WHERE
				// clause, or values will bind to the wrong placeholders.
				sqlParameters = GetDbParameters(numParameters);
				int i = 0;
				if (supplierID > 0)
				{
					sqlParameters[i++].Value = supplierID;
				}
				if (fromPurchaseDate != null)
				{
					sqlParameters[i++].Value = fromPurchaseDate.Value;
				}
				if (tillPurchaseDate != null)
				{
					sqlParameters[i++].Value = tillPurchaseDate.Value;
				}
				if (productID > 0)
				{
					sqlParameters[i++].Value = productID;
				}
			}

			DataTable dt = ExecuteSelectSQL(sql, sqlParameters, dbConnection, dbTransaction);
			return dt;
		}

		public DataTable GetPurchaseByID(long purchaseID, DbConnection dbConnection = null,
			DbTransaction dbTransaction = null)
		{
			string sql = @"SELECT * FROM " + TableNamesEnum.Purchases + " WHERE PurchaseID = @p1";
			DbParameter[] sqlParameters = GetDbParameters(1);
			sqlParameters[0].Value = purchaseID;

			DataTable dt = ExecuteSelectSQL(sql, sqlParameters, dbConnection, dbTransaction);
			return dt;
		}

		public void DeletePurchase(long purchaseID, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
		{
			// The purchase's lines are deleted before the purchase itself, so no line is left
			// pointing at a removed header.
			string sql = @"DELETE " + TableNamesEnum.PurchaseTransactions + " WHERE PurchaseID = @p1";
			DbParameter[] sqlParameters = GetDbParameters(1);
			sqlParameters[0].Value = purchaseID;
			ExecuteSQL(sql, sqlParameters, dbConnection, dbTransaction);

			sql = @"DELETE " + TableNamesEnum.Purchases + " WHERE PurchaseID = @p1";
			sqlParameters = GetDbParameters(1);
			sqlParameters[0].Value = purchaseID;
			ExecuteSQL(sql, sqlParameters, dbConnection, dbTransaction);
		}


		public int GetAllQtyPurchased(long productID, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
		{
			// SUM returns a single row, which holds NULL when the product has no purchase lines.
			string sql = @"SELECT SUM(Quantity) FROM " + TableNamesEnum.PurchaseTransactions +
				@" WHERE ProductID = @p1";
			DbParameter[] sqlParameters = GetDbParameters(1);
			sqlParameters[0].Value = productID;
			DataTable dt = ExecuteSelectSQL(sql, sqlParameters, dbConnection, dbTransaction);
			try
			{
				// A NULL sum makes Convert.ToInt32 throw on DBNull, and a failed select leaves dt
				// null; both reach the catch and give 0.
				return Convert.ToInt32(dt.Rows[0][0]);
			}
			catch (Exception)
			{
				return 0;
			}
		}
		#endregion

		#region PurchaseTransactions
		/// <summary>
		/// Writes the lines of one purchase, matching each list item to the stored row by its
		/// position: item 0 goes to Sno 0, item 1 to Sno 1, and so on. A match updates the row in
		/// place, and a missing Sno creates a new row.
		/// </summary>
		private void SavePurchaseTransactions(long purchaseID, List<PurchaseTransactionDO> purchaseTransactions, DbConnection dbConnection, DbTransaction dbTransaction)
		{
			string sql = @"SELECT * FROM " + TableNamesEnum.PurchaseTransactions +
				" WHERE PurchaseID = @p1";
			DbParameter[] sqlParameters = GetDbParameters(1);
			sqlParameters[0].Value = purchaseID;

			DataTable dt = ExecuteSelectSQL(sql, sqlParameters, dbConnection, dbTransaction);
			// AddDeletedColumnToTable adds a helper column to the loaded table, which is returned
			// and set for each line below.
			DataColumn colPRToDelete = AddDeletedColumnToTable(dt);

			int sno = -1;

			foreach (PurchaseTransactionDO purchaseTransDO in purchaseTransactions)
			{
				sno++;
				// The filter string is built from an integer, so no quoting is involved. With
				// three items the loop looks for Sno 0, 1 and 2.
				DataRow[] drs = dt.Select(string.Format("Sno = {0}", sno));

				DataRow drPurchaseTrans;
				bool isNewPurchaseTrans = false;
				if (drs == null || drs.Length == 0)
				{
					drPurchaseTrans = dt.NewRow();
					isNewPurchaseTrans = true;
				}
				else
				{
					drPurchaseTrans = drs[0];
				}

				// The helper column is reset and the row's changes are accepted before the real
				// fields are written, so the helper write alone does not mark an existing row as
				// modified.
				drPurchaseTrans[colPRToDelete] = false;
				drPurchaseTrans.AcceptChanges();
				SetFieldValue(drPurchaseTrans, "PurchaseID", purchaseID);
				// Sno is written from the loop counter, so line numbers are contiguous from 0 in
				// list order.
				SetFieldValue(drPurchaseTrans, "Sno", sno);
				SetFieldValue(drPurchaseTrans, "ProductID", purchaseTransDO.ProductID);
				SetFieldValue(drPurchaseTrans, "Quantity", purchaseTransDO.Quantity);
				SetFieldValue(drPurchaseTrans, "SubTotal", purchaseTransDO.SubTotal);

				if (isNewPurchaseTrans)
				{
					dt.Rows.Add(drPurchaseTrans);
				}
			}

			// All inserts and updates are sent in one SaveChanges call with the caller's
			// connection and transaction.
			SaveChanges(dt, TableNamesEnum.PurchaseTransactions.ToString(), dbConnection, dbTransaction, "");
		}

		public DataTable GetAllPurchaseTransactions(long purchaseID, DbConnection dbConnection = null,
			DbTransaction dbTransaction = null)
		{
			string sql = @"SELECT * FROM " + TableNamesEnum.PurchaseTransactions +
				" WHERE PurchaseID = @p1 ORDER BY Sno";
			DbParameter[] sqlParameters = GetDbParameters(1);
			sqlParameters[0].Value = purchaseID;

			DataTable dt = ExecuteSelectSQL(sql, sqlParameters, dbConnection, dbTransaction);
			return dt;
		}
		public DataTable GetAllPurchaseTransactionsForProduct(long productID, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
		{
			// Both joins are inner, so lines whose purchase has no supplier are not returned,
			// unlike GetAllPurchases, which keeps such purchases.
			string sql = @"SELECT pt.*, p.PurchaseDate, s.SupplierName FROM " + TableNamesEnum.PurchaseTransactions +
				@" pt INNER JOIN Purchases p ON p.PurchaseID = pt.PurchaseID INNER JOIN Suppliers s ON s.SupplierID = p.SupplierID WHERE ProductID = @p1 ORDER BY Sno";
			DbParameter[] sqlParameters = GetDbParameters(1);
			sqlParameters[0].Value = productID;

			DataTable dt = ExecuteSelectSQL(sql, sqlParameters, dbConnection, dbTransaction);
			return dt;
		}

		#endregion

	}
}
