/*
 * Saves an eBay item as a listing template in two stages: first it settles which Products row the
 * template should point to, then, unless only product details are wanted, it writes the template
 * with its notes, folder membership and custom fields. The product stage can reuse the referenced
 * product when nothing changed, reuse an identical existing product, update the template's own
 * product in place when nothing else uses it, or insert a new product. Inserting a product also
 * writes its description, its ordered picture links, an InventoryID equal to its own ID and a
 * zeroed Inventory row. The product stage records failures in ErrorMessage instead of throwing.
 * The ID it chooses is kept in _productID for the template stage, so Save must run the stages in
 * this order.
 */
using Common;
using Main.DatabaseManager;
using Main.DataObject;
using Main.ViewModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace Main.UseCaseHandlers {
	/// <summary>
	/// Each instance captures one item plus all product attributes at construction and is meant for
	/// a single call to Save.
	/// </summary>
	public class SaveListingTemplateUseCaseHandler:BaseUseCaseHandler {

		/// <summary>
		/// Its ItemID holds the template's ID. It is read again after
		/// DbManager.SaveListingTemplate, so whatever ID it holds then becomes the template ID.
		/// </summary>
		eBayAPIManager.ebaySvc.ItemType _item;
		long? _refProductID, _consignorID, _consignorPolicyID, _adTemplateID;
		decimal _avgUnitCost=0;
		string _cfNamesAndValues, _storageLocationBin;
		bool _trackInventory, _isObsolete;
		string _asin;
		/// <summary>
		/// Stays -1 when ItemID is blank, which marks a template not yet stored. AddToFolder skips
		/// any value that is not positive.
		/// </summary>
		long _listingTemplateID = -1;
		long? _folderID;
		string _notes;
		string _mfg, _amznTitle, _amznDescription, _bullet1, _bullet2, _bullet3, _bullet4, _bullet5, 
			_platinum1, _platinum2, _platinum3, _platinum4, _platinum5, _keyword1, _keyword2, _keyword3, _keyword4, _keyword5, _genericKeywords;

		/// <summary>
		/// The private save steps set this instead of throwing. SaveProductDetails turns any
		/// non-blank value into an error on the response.
		/// </summary>
		internal string ErrorMessage { get; private set; }
		/// <summary>
		/// The product chosen by the product stage and passed to DbManager.SaveListingTemplate. It
		/// is 0 when the product save failed.
		/// </summary>
		internal long _productID;

		/// <summary>
		/// Copies the arguments and the Amazon-related text fields out of the view model.
		/// productEditorViewModelObj must be non-null, because its properties are read without a
		/// check.
		/// </summary>
		public SaveListingTemplateUseCaseHandler(eBayAPIManager.ebaySvc.ItemType item, long? refProductID, decimal avgUnitCost, long? consignorID, long? consignorPolicyID, 
			long? adTemplateID, string cfNamesAndValues, string storageLocationBin, bool trackInventory, bool isObsolete, string asin, long? folderID, string notes, ProductEditorViewModel productEditorViewModelObj) {

			if (item == null) {
				ErrorMessage = "Argument null error";
				throw new ArgumentNullException();
			}

			this._item = item;
			this._refProductID = refProductID;
			this._avgUnitCost = avgUnitCost;
			this._consignorID = consignorID;
			this._consignorPolicyID = consignorPolicyID;
			this._adTemplateID = adTemplateID;
			this._cfNamesAndValues = cfNamesAndValues;
			this._storageLocationBin = storageLocationBin;
			this._trackInventory = trackInventory;
			this._isObsolete=isObsolete;
			this._asin = asin;
			this._folderID = folderID;
			this._notes = notes;

			this._mfg = productEditorViewModelObj.Mfg;
			this._amznTitle = productEditorViewModelObj.AmznTitle;
			this._amznDescription = productEditorViewModelObj.AmznDescription;
			this._bullet1 = productEditorViewModelObj.Bullet1;
			this._bullet2 = productEditorViewModelObj.Bullet2;
			this._bullet3 = productEditorViewModelObj.Bullet3;
			this._bullet4 = productEditorViewModelObj.Bullet4;
			this._bullet5 = productEditorViewModelObj.Bullet5;
			this._platinum1 = productEditorViewModelObj.Platinum1;
			this._platinum2 = productEditorViewModelObj.Platinum2;
			this._platinum3 = productEditorViewModelObj.Platinum3;
			this._platinum4 = productEditorViewModelObj.Platinum4;
			this._platinum5 = productEditorViewModelObj.Platinum5;
			this._keyword1 = productEditorViewModelObj.Keyword1;
			this._keyword2 = productEditorViewModelObj.Keyword2;
			this._keyword3 = productEditorViewModelObj.Keyword3;
			this._keyword4 = productEditorViewModelObj.Keyword4;
			this._keyword5 = productEditorViewModelObj.Keyword5;
			this._genericKeywords = productEditorViewModelObj.GenericKeywords;

			// A non-blank ItemID must be numeric text, so "123" gives 123. Text such as "abc"
			// makes Convert.ToInt64 throw a FormatException out of the constructor.
			if (!string.IsNullOrWhiteSpace(_item.ItemID)) {
				_listingTemplateID = Convert.ToInt64(_item.ItemID);
			}

			// Cleared here so that any later non-blank value can only come from the save steps.
			ErrorMessage = string.Empty;
		}

		/// <summary>
		/// Runs the product stage first, because the template row needs _productID. With
		/// saveProductDetailsOnly set, the product response is all the caller gets. Any exception
		/// is caught and added to the response rather than rethrown.
		/// </summary>
		internal UseCaseResponseType Save(bool saveProductDetailsOnly) {

			var response = new UseCaseResponseType();

			try {
				{

					//Save product
					var productResponse = SaveProductDetails(null, null);
					// Returns before the template stage on failure, so a template is never written
					// against a product ID of 0 from a failed product save.
					if (!productResponse.IsSuccessful()) {
						response.MergeResponse(productResponse);
						return response;
					}

					//******Save Listing template
					if (!saveProductDetailsOnly) {
						var itemResponse = SaveItemInDbAsTemplate();
						// The template response replaces the product response rather than merging
						// with it. At this point the product response has already been found
						// successful.
						response = itemResponse;
					}


				}
			} catch (Exception ex) {
				response.AddExceptionMessage(ex);
			} finally {
			}
			return response;
		}

		/// <summary>
		/// Chooses between the caller's reference product and the template-based path in
		/// SaveProduct. Errors recorded in ErrorMessage by any step below surface through the check
		/// at the end.
		/// </summary>
		private UseCaseResponseType SaveProductDetails(DbConnection dbConnection, DbTransaction dbTransaction) {

			var response = new UseCaseResponseType();

			try {

				// Example: with refProductID 42 and HasProductInfoChanged false, _productID
				// becomes 42 and nothing is written. If the info has changed, SaveProduct works
				// from the template's current product, not from product 42.
				if (_refProductID.HasValue && _refProductID.Value > 0) { //Product found in DB

					bool hasInfoChanged = HasProductInfoChanged(_refProductID.Value, dbConnection, dbTransaction);
					if (hasInfoChanged) {
						//Product will be created anew
						_productID = SaveProduct(dbConnection, dbTransaction);
					} else {
						//Product does not need to be changed or saved again
						_productID = _refProductID.Value;
					}
				} else {
					//refproductID not set, create new product
					_productID = SaveProduct(dbConnection, dbTransaction);
				}
			} catch (Exception ex) {
				response.AddExceptionMessage(ex);
			}

			// SaveProduct swallows its own exceptions into ErrorMessage, so this check is the only
			// way those failures reach the response.
			if (!string.IsNullOrWhiteSpace(ErrorMessage)) {
				response.AddErrorMessage(ErrorMessage);
			}
			return response;
		}

		/// <summary>
		/// Resolves the product for the template identified by _listingTemplateID. It returns 0,
		/// with ErrorMessage set, when the lookup or the save fails.
		/// </summary>
		private long SaveProduct(DbConnection dbConnection, DbTransaction dbTransaction) {
			long productID = 0;

			try {
				var dt = DbManager.GetListingTemplateByListingTemplateID(_listingTemplateID, null, false, dbConnection, dbTransaction);
				if (dt == null) {
					ErrorMessage = "Database error. Please try again after some time.";
					return productID;
				}

				// No template row means a new template. An identical existing product is shared
				// when one exists; otherwise a product is inserted, with -1 standing for "no row
				// yet".
				if (dt.Rows.Count == 0) {
					//New item - Get product that can be shared
					productID = GetProductIDThatCanBeReused(dbConnection, dbTransaction);
					// GetProductIDThatCanBeReused returns 0 when no stored product matches.
					if (productID == 0) {
						//Create new product
						productID = SaveProduct(-1, dbConnection, dbTransaction);
					}
				} else { //Existing item
					// The template's current product is the one that gets compared and possibly
					// updated.
					long existingProductID = Convert.ToInt64(dt.Rows[0]["ProductID"]);
					bool hasInfoChanged = HasProductInfoChanged(existingProductID, dbConnection, dbTransaction);
					if (hasInfoChanged) {
						//Is the product shared by any listing?
						bool isInUseByAnyListingOrOtherTemplate = IsInUseByAnyListingOrOtherTemplate(existingProductID, _listingTemplateID, dbConnection, dbTransaction);
						if (isInUseByAnyListingOrOtherTemplate) {
							//Yes it is used by a listing. Needs to be created anew.
							productID = SaveProduct(-1, dbConnection, dbTransaction);
						} else {
							//Not used by any listing. Can be updated.
							productID = SaveProduct(existingProductID, null, null);
						}
					} else {
						//Product does not need to be changed or saved again
						productID = existingProductID;
					}
				}
			} catch (Exception ex) {
				// The catch keeps whatever productID was already assigned, which is 0 when the
				// failure came before any save.
				this.ErrorMessage = ex.Message;
			}
			return productID;
		}

		/// <summary>
		/// Delegates the match to FindExactSameProduct, using every attribute that is written to a
		/// product. Sharing the ID lets identical listings point to one row.
		/// </summary>
		private long GetProductIDThatCanBeReused(DbConnection dbConnection, DbTransaction dbTransaction) {
			//This method returns product ID that is found to be matching to the incoming product which is then reused to save space
			//ex: Many different published listings can use the same product ID if the product info is exactly same

			var classObj = new FindExactSameProduct(_item, _adTemplateID, _consignorID, _consignorPolicyID, _storageLocationBin, _avgUnitCost, _trackInventory,_isObsolete, _asin, 
				_mfg, _amznTitle, _amznDescription, _bullet1, _bullet2, _bullet3, _bullet4, _bullet5, _platinum1, _platinum2, _platinum3, _platinum4, _platinum5, _keyword1, _keyword2, _keyword3, _keyword4, _keyword5, _genericKeywords
				);
			return classObj.Find(dbConnection, dbTransaction);
		}

		/// <summary>
		/// Passing -1 (or any ID with no row) inserts; an existing ID updates. The main row is
		/// saved first, because the description and picture rows are keyed by the ID it returns.
		/// The result is 0 on failure.
		/// </summary>
		private long SaveProduct(long productID, DbConnection dbConnection, DbTransaction dbTransaction) {

			try {
				productID = SaveProductMainDetails(productID, dbConnection, dbTransaction);
				// A negative result means the Products query returned no table.
				if (productID < 0) {
					this.ErrorMessage = "Database error. Please try again after some time.";
					return 0;
				}
				SaveProductDescription(productID, dbConnection, dbTransaction);
				SaveProductPictures(productID, dbConnection, dbTransaction);

			} catch (Exception ex) {
				this.ErrorMessage = ex.Message;
				productID = 0;
			}
			return productID;
		}

		/// <summary>
		/// Loads the product row by ID; an empty result means insert. For an insert, the generated
		/// ProductID is read back from dr after SaveChanges is given the key column name. The row
		/// is then reloaded so InventoryID can be set to the same value. Example: a new product
		/// saved as 501 gets InventoryID 501 and an Inventory row with ID 501.
		/// </summary>
		private long SaveProductMainDetails(long productID, DbConnection dbConnection, DbTransaction dbTransaction) {

			// productID is a long, so the query text holds only digits and an optional minus sign.
			// With -1 no row matches, which leads to the insert branch.
			string connStr = "SELECT * FROM " + TableNamesEnum.Products + " WHERE ProductID = " + productID;
			var dt = DbManager.ExecuteSelectSQL(connStr, null, dbConnection, dbTransaction, true);
			DataRow dr = null;
			if (dt == null) {
				return (-1);
			}

			bool isNew = false;
			if (dt.Rows.Count == 0) {
				dr = dt.NewRow();
				isNew = true;
			} else {
				dr = dt.Rows[0];
			}

			UpdateProductData(dr, isNew);

			if (isNew) {
				dt.Rows.Add(dr);
				DbManager.SaveChanges(dt, TableNamesEnum.Products.ToString(), dbConnection, dbTransaction, "ProductID");
				productID = Convert.ToInt64(dr["ProductID"]);
			} else {
				//Update Products
				DbManager.SaveChanges(dt, TableNamesEnum.Products.ToString(), dbConnection, dbTransaction, "");
			}

			// The InventoryID update needs the committed row, so it is fetched again by the new
			// ID.
			if (isNew && productID > 0) {
				dt = DbManager.GetProductByID(productID, dbConnection, dbTransaction);
				dr = dt.Rows[0];
				dr["InventoryID"] = productID;
				DbManager.SaveChanges(dt, TableNamesEnum.Products.ToString(), dbConnection, dbTransaction, "");

				AddInventoryRecord(productID, dbConnection, dbTransaction);
			}

			return productID;
		}

		/// <summary>
		/// A product that can't be loaded counts as changed, which sends callers to the save path.
		/// Otherwise the stored row is compared with the current values via
		/// FindExactSameProduct.IsaMatch.
		/// </summary>
		private bool HasProductInfoChanged(long existingProductID, DbConnection dbConnection, DbTransaction dbTransaction) {

			var dt = DbManager.GetProductByID(existingProductID, dbConnection, dbTransaction);
			if (dt == null || dt.Rows.Count == 0) {
				return true;
			}

			//Compare the main details and if the match observe if the Description and pictures are same
			var classObj = new FindExactSameProduct(_item, _adTemplateID, _consignorID, _consignorPolicyID, _storageLocationBin, _avgUnitCost, _trackInventory, _isObsolete, _asin,
				_mfg, _amznTitle, _amznDescription, _bullet1, _bullet2, _bullet3, _bullet4, _bullet5, 
				_platinum1, _platinum2, _platinum3, _platinum4, _platinum5, _keyword1, _keyword2, _keyword3, _keyword4, _keyword5, _genericKeywords
				);
			return !classObj.IsaMatch(dt.Rows[0], dbConnection, dbTransaction);
		}

		/// <summary>
		/// True when any listing uses the product, or when any template other than the given one
		/// does.
		/// </summary>
		private bool IsInUseByAnyListingOrOtherTemplate(long existingProductID, long listingTemplateID, DbConnection dbConnection, DbTransaction dbTransaction) {

			return (GetCountOfListingsUsingProduct(existingProductID, dbConnection, dbTransaction) > 0 || GetCountOfListingTemplatesOtherThanSpecifiedUsingProduct(existingProductID, listingTemplateID, dbConnection, dbTransaction) > 0);
		}

		private int GetCountOfListingsUsingProduct(long existingProductID, DbConnection dbConnection, DbTransaction dbTransaction) {

			string connStr = "SELECT COUNT(*) FROM " + TableNamesEnum.Listing + " WHERE ProductID = " + existingProductID;
			return DbManager.ExecuteCountSQL(connStr, null, dbConnection, dbTransaction, true);
		}

		private int GetCountOfListingTemplatesOtherThanSpecifiedUsingProduct(long existingProductID, long listingTemplateID, DbConnection dbConnection, DbTransaction dbTransaction) {

			// Excluding the current template keeps its own link to the product from counting as a
			// share.
			string connStr = "SELECT COUNT(*) FROM " + TableNamesEnum.ListingTemplates + " WHERE ProductID = " + existingProductID+ " AND ListingTemplateID != "+listingTemplateID;
			return DbManager.ExecuteCountSQL(connStr, null, dbConnection, dbTransaction, true);
		}

		/// <summary>
		/// Copies the item and the captured fields into a Products row. Dimensions are stored in
		/// inches and pounds, with metric copies alongside. Example: English length 10 gives
		/// PackageLength 10 and MetricPackageLength 25.4. Metric 25.4 gives PackageLength 10 and
		/// MetricPackageLength 25.4.
		/// </summary>
		private void UpdateProductData(DataRow drProduct, bool isNew) {

			var measurementSystem = ViewModel.BLManager.InferMeasurementSystem(_item);

			// A new row gets a null ID so the database can assign one, and it has no revision or
			// merge links.
			if (isNew) {
				drProduct["ProductID"] = DBNull.Value;
				drProduct["RevisedIntoProductID"] = DBNull.Value;
				drProduct["RevisedFromProductID"] = DBNull.Value;
				drProduct["MergedIntoProductID"] = DBNull.Value;
			}

			drProduct["Title"] = _item.Title;
			drProduct["SubTitle"] = _item.SubTitle;
			drProduct["ConditionDescription"] = _item.ConditionDescription;

			// When LotSize is not specified, an existing row keeps its previous LotSize.
			if (_item.LotSizeSpecified) {
				drProduct["LotSize"] = _item.LotSize;
			}

			drProduct["MeasurementSystem"] = measurementSystem;
			if (measurementSystem.Equals(eBayAPIManager.ebaySvc.MeasurementSystemCodeType.English.ToString())) {

				//English system. Save as it is
				if (_item.ShippingPackageDetails != null) {
					drProduct["PackageLength"] = _item.ShippingPackageDetails.PackageLength == null ? DBNull.Value : (object)_item.ShippingPackageDetails.PackageLength.Value;
					drProduct["PackageWidth"] = _item.ShippingPackageDetails.PackageWidth == null ? DBNull.Value : (object)_item.ShippingPackageDetails.PackageWidth.Value;
					drProduct["PackageHeight"] = _item.ShippingPackageDetails.PackageDepth == null ? DBNull.Value : (object)_item.ShippingPackageDetails.PackageDepth.Value;
					drProduct["WeightMajor"] = _item.ShippingPackageDetails.WeightMajor == null ? DBNull.Value : (object)_item.ShippingPackageDetails.WeightMajor.Value;
					drProduct["WeightMinor"] = _item.ShippingPackageDetails.WeightMinor == null ? DBNull.Value : (object)_item.ShippingPackageDetails.WeightMinor.Value;

					// Inches times 2.54 gives centimetres. Weights use the conversion constants in
					// MainNonUIConstantsType.
					drProduct["MetricPackageLength"] = _item.ShippingPackageDetails.PackageLength == null ? DBNull.Value : (object)Convert.ToDecimal((double)_item.ShippingPackageDetails.PackageLength.Value * 2.54);
					drProduct["MetricPackageWidth"] = _item.ShippingPackageDetails.PackageWidth == null ? DBNull.Value : (object)Convert.ToDecimal((double)_item.ShippingPackageDetails.PackageWidth.Value * 2.54);
					drProduct["MetricPackageHeight"] = _item.ShippingPackageDetails.PackageDepth == null ? DBNull.Value : (object)Convert.ToDecimal((double)_item.ShippingPackageDetails.PackageDepth.Value * 2.54);
					drProduct["MetricWeightMajor"] = _item.ShippingPackageDetails.WeightMajor == null ? DBNull.Value : (object)Convert.ToDecimal((double)_item.ShippingPackageDetails.WeightMajor.Value * MainNonUIConstantsType.KILOGRAMS_PER_POUND);
					drProduct["MetricWeightMinor"] = _item.ShippingPackageDetails.WeightMinor == null ? DBNull.Value : (object)Convert.ToDecimal((double)_item.ShippingPackageDetails.WeightMinor.Value * MainNonUIConstantsType.GRAMS_PER_OUNCE);
				}

			} else {
				//Metric system. Convert to inches and lbs (all our saved data is english system)
				if (_item.ShippingPackageDetails != null) {
					// The reverse conversion: centimetres divided by 2.54 gives inches, and
					// weights are divided by the same constants.
					drProduct["PackageLength"] = _item.ShippingPackageDetails.PackageLength == null ? DBNull.Value : (object)Convert.ToDecimal((double)_item.ShippingPackageDetails.PackageLength.Value / 2.54);
					drProduct["PackageWidth"] = _item.ShippingPackageDetails.PackageWidth == null ? DBNull.Value : (object)Convert.ToDecimal((double)_item.ShippingPackageDetails.PackageWidth.Value / 2.54);
					drProduct["PackageHeight"] = _item.ShippingPackageDetails.PackageDepth == null ? DBNull.Value : (object)Convert.ToDecimal((double)_item.ShippingPackageDetails.PackageDepth.Value / 2.54);
					drProduct["WeightMajor"] = _item.ShippingPackageDetails.WeightMajor == null ? DBNull.Value : (object)Convert.ToDecimal((double)_item.ShippingPackageDetails.WeightMajor.Value / MainNonUIConstantsType.KILOGRAMS_PER_POUND);
					drProduct["WeightMinor"] = _item.ShippingPackageDetails.WeightMinor == null ? DBNull.Value : (object)Convert.ToDecimal((double)_item.ShippingPackageDetails.WeightMinor.Value / MainNonUIConstantsType.GRAMS_PER_OUNCE);

					//Save metric too
					drProduct["MetricPackageLength"] = _item.ShippingPackageDetails.PackageLength == null ? DBNull.Value : (object)_item.ShippingPackageDetails.PackageLength.Value;
					drProduct["MetricPackageWidth"] = _item.ShippingPackageDetails.PackageWidth == null ? DBNull.Value : (object)_item.ShippingPackageDetails.PackageWidth.Value;
					drProduct["MetricPackageHeight"] = _item.ShippingPackageDetails.PackageDepth == null ? DBNull.Value : (object)_item.ShippingPackageDetails.PackageDepth.Value;
					drProduct["MetricWeightMajor"] = _item.ShippingPackageDetails.WeightMajor == null ? DBNull.Value : (object)_item.ShippingPackageDetails.WeightMajor.Value;
					drProduct["MetricWeightMinor"] = _item.ShippingPackageDetails.WeightMinor == null ? DBNull.Value : (object)_item.ShippingPackageDetails.WeightMinor.Value;
				}
			}

			if (_item.ProductListingDetails != null) {
				drProduct["UPC"] = string.IsNullOrWhiteSpace(_item.ProductListingDetails.UPC) ? DBNull.Value : (object)_item.ProductListingDetails.UPC;

				if (string.IsNullOrWhiteSpace(_item.ProductListingDetails.ISBN)) {
					drProduct["ISBN"] = DBNull.Value;
					drProduct["ISBN_13"] = DBNull.Value;
				} else {
					// Exactly 10 characters goes to ISBN; any other non-blank length goes to
					// ISBN_13. So "0306406152" lands in ISBN, and a 13-character value lands in
					// ISBN_13.
					if (_item.ProductListingDetails.ISBN.Length == 10) {
						drProduct["ISBN"] = _item.ProductListingDetails.ISBN;
						drProduct["ISBN_13"] = DBNull.Value;
					} else {
						drProduct["ISBN"] = DBNull.Value;
						drProduct["ISBN_13"] = _item.ProductListingDetails.ISBN;
					}
				}
				drProduct["EAN"] = string.IsNullOrWhiteSpace(_item.ProductListingDetails.EAN) ? DBNull.Value : (object)_item.ProductListingDetails.EAN;

				if (_item.ProductListingDetails.BrandMPN != null) {
					drProduct["Brand"] = _item.ProductListingDetails.BrandMPN.Brand;
					drProduct["MPN"] = _item.ProductListingDetails.BrandMPN.MPN;
				} else {
					drProduct["Brand"] = DBNull.Value;
					drProduct["MPN"] = DBNull.Value;
				}

				drProduct["eBayProductReferenceID"] = string.IsNullOrWhiteSpace(_item.ProductListingDetails.ProductReferenceID) ? DBNull.Value : (object)_item.ProductListingDetails.ProductReferenceID;
				drProduct["eBayProductDetailsURL"] = string.IsNullOrWhiteSpace(_item.ProductListingDetails.ProductDetailsURL) ? DBNull.Value : (object)_item.ProductListingDetails.ProductDetailsURL;

			} else {

				drProduct["UPC"] = DBNull.Value;
				drProduct["ISBN"] = DBNull.Value;
				drProduct["ISBN_13"] = DBNull.Value;
				drProduct["EAN"] = DBNull.Value;
				drProduct["Brand"] = DBNull.Value;
				drProduct["MPN"] = DBNull.Value;
				drProduct["eBayProductReferenceID"] = DBNull.Value;
				// Only this branch clears eBayProductID. When listing details exist, that column
				// keeps its stored value.
				drProduct["eBayProductID"] = DBNull.Value;
				drProduct["eBayProductDetailsURL"] = DBNull.Value;
			}
			
			drProduct["ASIN"] = string.IsNullOrWhiteSpace(_asin) ? DBNull.Value : (object)_asin;
			
			if (isNew) {
				drProduct["TrackInventory"] = false;
			}
			drProduct["SKU"] = string.IsNullOrWhiteSpace(_item.SKU) ? DBNull.Value : (object)_item.SKU;

			// Always written, so a caller's 0 overwrites any stored cost.
			drProduct["AverageUnitCost"] = _avgUnitCost;

			if (_consignorID.HasValue) {
				drProduct["ConsignorID"] = _consignorID.Value;
			} else {
				drProduct["ConsignorID"] = DBNull.Value;
			}

			if (_consignorPolicyID.HasValue) {
				drProduct["ConsignorPolicyID"] = _consignorPolicyID.Value;
			} else {
				drProduct["ConsignorPolicyID"] = DBNull.Value;
			} 


			if (_adTemplateID.HasValue) {
				drProduct["ADTemplateID"] = _adTemplateID.Value;
			} else {
				drProduct["ADTemplateID"] = DBNull.Value;
			}

			if (!string.IsNullOrWhiteSpace(_storageLocationBin)){
				drProduct["StorageLocationBin"] = _storageLocationBin;
			} else {
				drProduct["StorageLocationBin"] = DBNull.Value;
			}

			drProduct["TrackInventory"] = _trackInventory;
			drProduct["IsObsolete"] = _isObsolete;

		}

		/// <summary>
		/// Keeps one description row per product. The stored text is what BLManager extracts from
		/// the eBay description; the template flag it returns is not used. A null query result
		/// skips the save without an error.
		/// </summary>
		private void SaveProductDescription(long productID, DbConnection dbConnection, DbTransaction dbTransaction) {

			string connStr = "SELECT * FROM " + TableNamesEnum.ProductsDescription + " WHERE ProductID = " + productID;
			var dt = DbManager.ExecuteSelectSQL(connStr, null, dbConnection, dbTransaction, true);
			if (dt == null) {
				return;
			}

			DataRow dr = null;
			bool isNew = false;
			if (dt.Rows.Count == 0) {
				dr = dt.NewRow();
				isNew = true;
			} else {
				dr = dt.Rows[0];
			}

			bool isWLTemplate;
			string contructedWLDescription = ViewModel.BLManager.ExtractWLDescriptionFromeBayDescription(_item.Description, out isWLTemplate);

			dr["ProductID"] = productID;
			dr["Description"] = contructedWLDescription;

			if (isNew) {
				dt.Rows.Add(dr);
			}
			DbManager.SaveChanges(dt, TableNamesEnum.ProductsDescription.ToString(), dbConnection, dbTransaction, "");
		}

		/// <summary>
		/// Picture rows are resolved first, so their IDs are known in URL order. Every existing
		/// link for the product is then deleted and the links are re-added, numbered 1 to n.
		/// Example: three URLs produce Sno 1, 2 and 3. An empty picture list leaves the product
		/// with no links.
		/// </summary>
		private void SaveProductPictures(long productID, DbConnection dbConnection, DbTransaction dbTransaction) {

			var list = SavePictures();

			string connStr = "SELECT * FROM " + TableNamesEnum.ProductPictures + " WHERE ProductID = " + productID + " ORDER BY Sno";
			var dt = DbManager.ExecuteSelectSQL(connStr, null, dbConnection, dbTransaction, true);
			if (dt == null) {
				return;
			}

			//Mark all as deleted
			foreach (DataRow drPicture in dt.Rows) {
				drPicture.Delete();
			}
			DbManager.SaveChanges(dt, TableNamesEnum.ProductPictures.ToString(), dbConnection, dbTransaction, "");

			int sno = 0;
			foreach (long pictureID in list) {
				sno++;
				DataRow dr = null;
				dr = dt.NewRow();
				dr["ProductID"] = productID;
				dr["PictureID"] = pictureID;
				dr["Sno"] = sno;
				dt.Rows.Add(dr);
			}
			DbManager.SaveChanges(dt, TableNamesEnum.ProductPictures.ToString(), dbConnection, dbTransaction, "");

		}

		/// <summary>
		/// Returns one PictureID for each URL whose lookup succeeded, in URL order. A URL whose
		/// query returns null is skipped, so the list can be shorter than the URL list. A repeated
		/// URL yields its ID twice. These reads and saves are given no connection or transaction.
		/// </summary>
		private List<long> SavePictures() {

			var list = new List<long>();
			if (_item.PictureDetails == null || _item.PictureDetails.PictureURL == null) {
				return list;
			}
			foreach (var pictureURL in _item.PictureDetails.PictureURL) {

				// The URL is passed as a parameter rather than joined into the query text.
				string connStr = "SELECT * FROM " + TableNamesEnum.Pictures + " WHERE UploadedPath = @p1";
				DbParameter[] dbParameters = DbManager.GetDbParameters(1);
				dbParameters[0].Value = pictureURL;
				var dt = DbManager.ExecuteSelectSQL(connStr, dbParameters);
				if (dt == null) {
					continue;
				}
				DataRow dr = null;
				bool isNew = false;
				if (dt.Rows.Count == 0) {
					dr = dt.NewRow();
					isNew = true;
				} else {
					dr = dt.Rows[0];
				}

				if (isNew) {
					dr["PictureID"] = DBNull.Value;
					dr["LocalComputerName"] = DBNull.Value;
					dr["LocalPath"] = pictureURL;
				}

				dr["UploadedPath"] = pictureURL;
				// Overwritten on existing rows as well as new ones.
				dr["PictureSource"] = _item.PictureDetails.PictureSource.ToString();

				if (isNew) {
					dr["UseByDate"] = DBNull.Value;
					dr["DateUploaded"] = DBNull.Value;
					dr["CreationDate"] = DateTime.UtcNow;
					dr["LastModificationDate"] = DBNull.Value;
					dr["Title"] = DBNull.Value;
					dr["ReUploadNeeded"] = false;
					dr["LocalImageWidth"] = DBNull.Value;
					dr["LocalImageHeight"] = DBNull.Value;
					dr["PictureLastModifiedOn"] = DBNull.Value;
				}

				if (isNew) {
					dt.Rows.Add(dr);
					DbManager.SaveChanges(dt, TableNamesEnum.Pictures.ToString(), null, null, "PictureID");
				} else {
					DbManager.SaveChanges(dt, TableNamesEnum.Pictures.ToString(), null, null, "");
				}

				// For a new row, this is the database-assigned ID that SaveChanges wrote back,
				// since it was given the key column name.
				list.Add(Convert.ToInt64(dr["PictureID"]));
			}
			return list;
		}

		/// <summary>
		/// Adds a zeroed Inventory row only when none exists for the ID, so calling it twice
		/// creates one row. It returns silently on a query failure.
		/// </summary>
		private void AddInventoryRecord(long inventoryID, DbConnection dbConnection, DbTransaction dbTransaction) {

			string connStr = "SELECT * FROM " + TableNamesEnum.Inventory + " WHERE InventoryID = " + inventoryID;
			var dt = DbManager.ExecuteSelectSQL(connStr, null, dbConnection, dbTransaction, true);
			if (dt == null) {
				return;
			}
			if (dt.Rows.Count > 0) {
				return;
			}

			var dr = dt.NewRow();
			dr["InventoryID"] = inventoryID;
			dr["QtyOpening"] = 0;
			dr["QtyInwards"] = 0;
			dr["QtySold"] = 0;
			dr["QtySoldAndShipped"] = 0;
			dr["QtyShippedReturned"] = 0;
			dr["QtyInStock"] = 0;
			dr["QtyScheduled"] = 0;
			dr["QtyActive"] = 0;
			dr["QtyToShip"] = 0;
			dr["QtyAvailableToList"] = 0;
			dr["NumListings"] = 0;
			dr["UpdatedOn"] = DateTime.UtcNow;
			dt.Rows.Add(dr);
			DbManager.SaveChanges(dt, TableNamesEnum.Inventory.ToString(), dbConnection, dbTransaction, "");
		}

		/// <summary>
		/// Writes the template, notes, folder link and custom fields on a connection of its own.
		/// dbTransaction is never assigned, so every call gets a null transaction. A failed
		/// template save returns before the notes, and NumberImpacted counts one only when every
		/// step completed.
		/// </summary>
		private UseCaseResponseType SaveItemInDbAsTemplate() {

			var response = new UseCaseResponseType();
			DateTime dateBefore = DateTime.UtcNow, dateAfter = DateTime.UtcNow;

			// The using block disposes the connection on every exit path, including the early
			// return.
			var conn = DbManager.GetConnection(true);
			DbTransaction dbTransaction = null;
			using (conn) {

				try {

					dateBefore = DateTime.UtcNow;
					var saveListingResponse = DbManager.SaveListingTemplate(_item, _productID, conn, dbTransaction);
					dateAfter = DateTime.UtcNow;
					// Logs the elapsed seconds of the template save alone, not of the later steps.
					LogManager.LogInfo("SaveListing()  took " + (dateAfter - dateBefore).TotalSeconds + " secs");
					if (saveListingResponse.HasErrors()) {
						response.MergeResponse(saveListingResponse);
						return response;
					}
					// Takes the ID from ItemID after the save, so a new template's notes, folder
					// and custom fields attach to it. A blank ItemID throws here and ends up on
					// the response as an exception.
					_listingTemplateID = Convert.ToInt64(_item.ItemID);
					DbManager.UpdateNotes(true, _listingTemplateID, _notes, conn, dbTransaction);
					AddToFolder(conn, dbTransaction);
					DbManager.UpdateCustomFieldNamesAndValues(true, _listingTemplateID, _cfNamesAndValues, conn, dbTransaction);
					response.NumberImpacted++;

				} catch (Exception ex) {
					response.AddExceptionMessage(ex);
				}
			}

			return response;
		}

		/// <summary>
		/// Adds the template to the folder only when both a template ID above 0 and a folder ID
		/// exist. The ID is passed as a one-item string list with content type LT.
		/// </summary>
		private void AddToFolder(DbConnection dbConnection, DbTransaction dbTransaction) {
			if (_listingTemplateID > 0 && _folderID.HasValue) {
				var contentObjectIDsMarkedAsChecked=new List<string>();
				contentObjectIDsMarkedAsChecked.Add(_listingTemplateID.ToString());
				DbManager.AddItemsToFolder(_folderID.Value, contentObjectIDsMarkedAsChecked, ContentTypeEnum.LT, dbConnection, dbTransaction);
			}
		}
	}
}
