/*
 * Saves one eBay item as a listing, together with the product it points to, inside a connection
 * and transaction the caller supplies. A constructor captures the item and the product values,
 * taken from a product editor view model, from explicit arguments, or left at defaults for an
 * import. Save first resolves _productID through SaveProductDetails: an unchanged product is kept,
 * a changed one is updated in place or copied into a new product when other listings or templates
 * use it, and otherwise an exact match is reused or a new product is created with its description,
 * pictures and inventory row. SaveItemInDb then writes the listing with that _productID and runs
 * the follow-up steps: folder, custom fields, logo flag, best offers, and the end-of-listing
 * actions. Failures in the product path are kept in ErrorMessage and later turned into response
 * errors, while exceptions are caught at each level and added to the UseCaseResponseType.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using eBayAPIManager.ebaySvc;
using System.Data.Common;

namespace Main.UseCaseHandlers
{
    /// <summary>
    /// Holds state across calls. The product steps write _productID and ErrorMessage, and
    /// SaveItemInDb reads them later. ErrorMessage is cleared only in the constructors, so a
    /// message set during one call is still present for any later call on the same instance.
    /// </summary>
    public class SaveListingUseCaseHandler : BaseUseCaseHandler
    {
        /// <summary>
        /// The eBay item being saved. SaveProduct can overwrite its ItemID with an empty string,
        /// and every later step reads the item as changed.
        /// </summary>
        eBayAPIManager.ebaySvc.ItemType _item;
        /// <summary>
        /// DbManager.SaveListing receives this with .Value, so a null here throws
        /// InvalidOperationException inside SaveItemInDb. That method catches it and reports it as
        /// an exception message.
        /// </summary>
        DateTime? _timeRequestProcessed;
        /// <summary>
        /// The product the editor started from. Only a value above 0 counts as an existing product.
        /// A null, zero or negative value sends SaveProductDetails straight to SaveProduct() to
        /// find or create one.
        /// </summary>
        long? _refProductID;
        /// <summary>
        /// Written to the AverageUnitCost column and also passed to FindExactSameProduct, so a
        /// different cost alone makes a product count as changed.
        /// </summary>
        decimal _avgUnitCost = 0;
        /// <summary>
        /// A null consignor is stored as DBNull (see UpdateProductData). The policy and template
        /// IDs below only get an empty-string SetFieldValue call when they are null.
        /// </summary>
        long? _consignorID;
        long? _consignorPolicyID;
        long? _adTemplateID;
        /// <summary>
        /// Custom field names and values joined into one string. They are written against ListingID
        /// only after the listing row exists.
        /// </summary>
        string _cfNamesAndValues;
        string _storageLocationBin;
        bool _trackInventory;
        bool _isObsolete;
        string _asin;
        /// <summary>
        /// Stays null unless the editor showed folder selection and a folder was picked.
        /// AddToFolder does nothing while it is null.
        /// </summary>
        long? _folderID;
        /// <summary>
        /// These text fields are copied unchanged into Products columns of the same names. They are
        /// also passed to FindExactSameProduct, so each one takes part in the match and change
        /// tests.
        /// </summary>
        string _mfg, _amznTitle, _amznDescription, _bullet1, _bullet2, _bullet3, _bullet4, _bullet5, _platinum1, _platinum2,
            _platinum3, _platinum4, _platinum5, _keyword1, _keyword2, _keyword3, _keyword4, _keyword5, _genericKeywords;
        /// <summary>
        /// Stays -1 until SaveItemInDb reloads the saved listing row. AddToFolder only acts when
        /// the value is above 0.
        /// </summary>
        internal long ListingID = -1;

        /// <summary>
        /// Product-path methods swallow their exceptions and put the message here instead.
        /// SaveProductDetails and SaveProductFoundBySKU turn any non-blank value into a response
        /// error.
        /// </summary>
        internal string ErrorMessage { get; private set; }
        /// <summary>
        /// The product the listing will reference. The product methods return 0 on failure, so a 0
        /// here means nothing was resolved.
        /// </summary>
        internal long _productID;

        /// <summary>
        /// Copies the editor's state so the save no longer depends on the view model. The selected
        /// consignor, policy, template and folder are indexed by column name. The `as long?` casts
        /// give null when the column holds DBNull or a boxed value of another type, so such a
        /// selection is treated as no selection.
        /// </summary>
        public SaveListingUseCaseHandler(eBayAPIManager.ebaySvc.ItemType item, DateTime? timeRequestProcessed,
            Main.ViewModel.ProductEditorViewModel productEditorViewModelObj)
        {
            // The exception stops construction, so the caller never holds an instance carrying
            // this ErrorMessage. The same applies to the checks in the other constructors.
            if (item == null)
            {
                ErrorMessage = "Argument null error";
                throw new ArgumentNullException();
            }

            _item = item;
            _timeRequestProcessed = timeRequestProcessed;
            _refProductID = productEditorViewModelObj.ProductID;
            _avgUnitCost = productEditorViewModelObj.AverageUnitCost;

            _consignorID = null;
            if (productEditorViewModelObj.SelectedConsignor != null)
            {
                // Example: a stored ConsignorID of DBNull gives null here, and the product is
                // later saved with no consignor.
                _consignorID = productEditorViewModelObj.SelectedConsignor["ConsignorID"] as long?;
            }

            _consignorPolicyID = null;
            if (productEditorViewModelObj.SelectedConsignorPolicy != null)
            {
                _consignorPolicyID = productEditorViewModelObj.SelectedConsignorPolicy["ConsignorPolicyID"] as long?;
            }

            _adTemplateID = null;
            if (productEditorViewModelObj.SelectedAdTemplate != null)
            {
                _adTemplateID = productEditorViewModelObj.SelectedAdTemplate["TemplateID"] as long?;
            }

            // Captured now as one string and written only after SaveItemInDb knows the ListingID.
            _cfNamesAndValues = productEditorViewModelObj.CustomFieldValuesEditorViewModelObj.GetCustomFieldNamesAndTheirValuesAsString();
            _storageLocationBin = productEditorViewModelObj.StorageLocationBin;
            _trackInventory = productEditorViewModelObj.TrackInventory;
            _isObsolete = productEditorViewModelObj.IsObsolete;
            _asin = productEditorViewModelObj.ASIN;
            _folderID = null;
            // When folder selection is hidden, any selected folder is ignored and the listing is
            // not added to a folder.
            if (productEditorViewModelObj.IsSelectionOfUserManagedFolderVisible)
            {
                if (productEditorViewModelObj.SelectedUserManagedFolder != null)
                {
                    _folderID = productEditorViewModelObj.SelectedUserManagedFolder["FolderID"] as long?;
                }
            }
            _mfg = productEditorViewModelObj.Mfg;
            _amznTitle = productEditorViewModelObj.AmznTitle;
            _amznDescription = productEditorViewModelObj.AmznDescription;
            _bullet1 = productEditorViewModelObj.Bullet1;
            _bullet2 = productEditorViewModelObj.Bullet2;
            _bullet3 = productEditorViewModelObj.Bullet3;
            _bullet4 = productEditorViewModelObj.Bullet4;
            _bullet5 = productEditorViewModelObj.Bullet5;
            _platinum1 = productEditorViewModelObj.Platinum1;
            _platinum2 = productEditorViewModelObj.Platinum2;
            _platinum3 = productEditorViewModelObj.Platinum3;
            _platinum4 = productEditorViewModelObj.Platinum4;
            _platinum5 = productEditorViewModelObj.Platinum5;
            _keyword1 = productEditorViewModelObj.Keyword1;
            _keyword2 = productEditorViewModelObj.Keyword2;
            _keyword3 = productEditorViewModelObj.Keyword3;
            _keyword4 = productEditorViewModelObj.Keyword4;
            _keyword5 = productEditorViewModelObj.Keyword5;
            _genericKeywords = productEditorViewModelObj.GenericKeywords;
            // Starting empty means the IsNullOrWhiteSpace checks report nothing until a product
            // step sets a message.
            ErrorMessage = string.Empty;
        }

        /// <summary>
        /// For a listing imported from eBay: no product editor stands behind it, so every product
        /// value keeps its default and ErrorMessage starts empty.
        /// </summary>
        public SaveListingUseCaseHandler(eBayAPIManager.ebaySvc.ItemType item, DateTime? timeRequestProcessed)
        {
            if (item == null)
            {
                ErrorMessage = "Argument null error";
                throw new ArgumentNullException();
            }

            _item = item;
            _timeRequestProcessed = timeRequestProcessed;
            ErrorMessage = string.Empty;
        }

        /// <summary>
        /// Takes every value as given, with no column lookups and no visibility rule for the
        /// folder. A null item is rejected just as in the other constructors.
        /// </summary>
        public SaveListingUseCaseHandler(eBayAPIManager.ebaySvc.ItemType item, DateTime? timeRequestProcessed, long? refProductID,
            decimal avgUnitCost, long? consignorID, long? consignorPolicyID, long? adTemplateID, string cfNamesAndValues,
            string storageLocationBin, bool trackInventory, bool isObsolete, string asin, long? folderID, 
            string mfg, string amznTitle, string amznDescription, string bullet1, string bullet2, string bullet3, string bullet4,
            string bullet5, string platinum1, string platinum2, string platinum3, string platinum4, string platinum5, 
            string keyword1, string keyword2, string keyword3, string keyword4, string keyword5, string genericKeywords)
        {
            if (item == null)
            {
                ErrorMessage = "Argument null error";
                throw new ArgumentNullException();
            }

            _item = item;
            _timeRequestProcessed = timeRequestProcessed;
            _refProductID = refProductID;
            _avgUnitCost = avgUnitCost;
            _consignorID = consignorID;
            _consignorPolicyID = consignorPolicyID;
            _adTemplateID = adTemplateID;
            _cfNamesAndValues = cfNamesAndValues;
            _storageLocationBin = storageLocationBin;
            _trackInventory = trackInventory;
            _isObsolete = isObsolete;
            _asin = asin;
            _folderID = folderID;
            _mfg = mfg;
            _amznTitle = amznTitle;
            _amznDescription = amznDescription;
            _bullet1 = bullet1;
            _bullet2 = bullet2;
            _bullet3 = bullet3;
            _bullet4 = bullet4;
            _bullet5 = bullet5;
            _platinum1 = platinum1;
            _platinum2 = platinum2;
            _platinum3 = platinum3;
            _platinum4 = platinum4;
            _platinum5 = platinum5;
            _keyword1 = keyword1;
            _keyword2 = keyword2;
            _keyword3 = keyword3;
            _keyword4 = keyword4;
            _keyword5 = keyword5;
            _genericKeywords = genericKeywords;
            ErrorMessage = string.Empty;
        }

        /// <summary>
        /// The order matters: SaveProductDetails sets _productID, and SaveItemInDb writes that ID
        /// into the listing. When product resolution reports errors, the listing is not written at
        /// all.
        /// </summary>
        internal Common.UseCaseResponseType Save(DbConnection dbConnection, DbTransaction dbTransaction)
        {
            var ucResponse = new Common.UseCaseResponseType();

            try
            {
                var r = SaveProductDetails(dbConnection, dbTransaction);
                if (!r.IsSuccessful())
                {
                    // Copies the product step's errors into the returned response. On success the
                    // response from SaveItemInDb replaces it at the next step.
                    ucResponse.MergeResponse(r); 
                    return ucResponse;
                }

                ucResponse = SaveItemInDb(dbConnection, dbTransaction);
            }
            catch (Exception exc)
            {
                // Both steps catch their own exceptions, so this only receives what escapes them,
                // such as a failure in creating the responses.
                ucResponse.AddExceptionMessage(exc);
            }

            return ucResponse;
        }

        /// <summary>
        /// Resolves _productID in three ways. With _refProductID 12 and unchanged data, _productID
        /// becomes 12 and nothing is written. With changed data, SaveProduct() decides by the
        /// listing that has the item's eBay ID. With no reference product, SaveProduct() runs
        /// directly.
        /// </summary>
        internal Common.UseCaseResponseType SaveProductDetails(DbConnection dbConnection, DbTransaction dbTransaction)
        {
            var ucResponse = new Common.UseCaseResponseType();

            try
            {
                // Only positive IDs are checked for changes. A reference of 0 or -1 is handled
                // like a product that does not exist yet.
                if (_refProductID.HasValue && _refProductID.Value > 0)
                {
                    var changed = HasProductInfoChanged(_refProductID.Value, dbConnection, dbTransaction);
                    if (changed)
                    {
                        //Since the user wishes to save listing being edited, update the product that the listing points to
                        //As a rule, save and save as revisions logic is as follows:
                        // ***EXISTING LISTINGS ASSOCIATED WITH PRODUCT --> NEW PRODUCT ID***
                        // 1. When user opts to save a listing thats based off of an existing product and data has changed,
                        //    then clear links from listing to old product and find match based on new details or create a new
                        //    product and then link from listing to product instead.
                        _productID = SaveProduct(dbConnection, dbTransaction);
                    }
                    else
                    {
                        //No need to save product as it is not changed
                        _productID = _refProductID.Value;
                    }
                }
                else
                {
                    _productID = SaveProduct(dbConnection, dbTransaction);
                }
            }
            catch (Exception exc)
            {
                ucResponse.AddExceptionMessage(exc);
            }


            // SaveProduct reports its failures through ErrorMessage rather than by throwing, so
            // this check is how they reach the response. It also picks up a message left by an
            // earlier call on the same instance.
            if (!string.IsNullOrWhiteSpace(ErrorMessage))
            {
                ucResponse.AddErrorMessage(ErrorMessage);
            }

            return ucResponse;
        }

        /// <summary>
        /// Saves a product edited on its own, with no listing behind it: the product found by the
        /// item's SKU (GetProductIDToUpdate) is updated in place, and only a product not stored yet
        /// is created, an exact match being reused as for a listing.
        /// </summary>
        internal Common.UseCaseResponseType SaveProductFoundBySKU(DbConnection dbConnection, DbTransaction dbTransaction)
        {
            var ucResponse = new Common.UseCaseResponseType();

            try
            {
                // A blank SKU skips the query and uses an empty table. GetProductIDToUpdate then
                // returns the editor's own product, or 0 when there is none.
                DataTable dtProducts = string.IsNullOrWhiteSpace(_item.SKU) ? new DataTable() : DbManager.GetAllProductsBySKU(_item.SKU, dbConnection, dbTransaction);
                // A null table means the query failed, which is different from no matches.
                // _productID keeps whatever value it already had.
                if (dtProducts == null)
                {
                    ErrorMessage = "Database error. Please try again after some time.";
                }
                else
                {
                    // Example: products with the SKU have IDs 5 and 9. With _refProductID 9 the
                    // result is 9, with 7 it is 5, and with no reference and no rows it is 0.
                    long productID = GetProductIDToUpdate(dtProducts, _refProductID);
                    if (productID > 0)
                    {
                        // A changed product is rewritten in place under its existing ID, and every
                        // listing or template pointing to it sees the new values. An unchanged
                        // product is used as is.
                        _productID = HasProductInfoChanged(productID, dbConnection, dbTransaction) ? SaveProduct(productID, dbConnection, dbTransaction) : productID;
                    }
                    else
                    {
                        // Used only when no stored product applies. An exact match on all captured
                        // values is reused, and a result of 0 means there was no match.
                        _productID = GetProductIDThatCanBeReused(dbConnection, dbTransaction);
                        if (_productID == 0)
                        {
                            _productID = SaveProduct(-1, dbConnection, dbTransaction); //create new product
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                ucResponse.AddExceptionMessage(exc);
            }

            if (!string.IsNullOrWhiteSpace(ErrorMessage))
            {
                ucResponse.AddErrorMessage(ErrorMessage);
            }

            return ucResponse;
        }

        /// <summary>
        /// The stored product that a product saved on its own updates: among the products with its
        /// SKU (dtProductsWithSKU, lowest ProductID first) the editor's own (refProductID), else the
        /// first; with none, the editor's own product; 0 when it is a new product.
        /// </summary>
        internal static long GetProductIDToUpdate(DataTable dtProductsWithSKU, long? refProductID)
        {
            // 0 stands for no own product. Select("ProductID = 0") then matches a row only if some
            // row has ID 0, so the first row normally wins when rows exist.
            long ownProductID = refProductID.HasValue && refProductID.Value > 0 ? refProductID.Value : 0;
            if (dtProductsWithSKU.Rows.Count == 0 || dtProductsWithSKU.Select("ProductID = " + ownProductID).Length > 0)
            {
                return ownProductID;
            }
            // Convert.ToInt64 accepts whatever numeric type the ProductID column holds.
            return Convert.ToInt64(dtProductsWithSKU.Rows[0]["ProductID"]);
        }

        /// <summary>
        /// Chooses the product through the listing that already exists for this eBay item ID. It
        /// returns 0, with ErrorMessage set, when the lookup fails or an exception occurs.
        /// </summary>
        long SaveProduct(DbConnection dbConnection, DbTransaction dbTransaction)
        {
            long productID = 0;
            try
            {
                // A blank ID is normalised so the lookup always gets a string. This writes into
                // the shared item, so SaveItemInDb later also uses the empty string.
                if (string.IsNullOrWhiteSpace(_item.ItemID))
                {
                    _item.ItemID = string.Empty;
                }

                // A null table is treated as a database failure. Zero rows means no listing exists
                // yet.
                var listingDt = DbManager.GetListingByeBayItemID(_item.ItemID, dbConnection, dbTransaction);
                if (listingDt == null)
                {
                    ErrorMessage = "Database error. Please try again after some time.";
                    return productID;
                }

                //If there is no existing listing that points to a product:
                if (listingDt.Rows.Count == 0)
                {
                    //Since there is no listing to check, its okay to reuse an existing product which has a matching data
                    productID = GetProductIDThatCanBeReused(dbConnection, dbTransaction);
                    // 0 means FindExactSameProduct found no product matching every captured value.
                    if (productID == 0)
                    {
                        productID = SaveProduct(-1, dbConnection, dbTransaction); //create new product
                    }
                    else
                    {
                        //reuse product
                    }
                }
                else
                {
                    // Only the first listing row is used. Its ProductID and ListingID drive the
                    // change test and the in-use test.
                    var existingProductID = Convert.ToInt64(listingDt.Rows[0]["ProductID"]);
                    var existingListingID = Convert.ToInt64(listingDt.Rows[0]["ListingID"]);

                    // The stored product is compared with the current item and field values. A
                    // missing product row counts as changed.
                    var productInfoChanged = HasProductInfoChanged(existingProductID, dbConnection, dbTransaction);
                    if (productInfoChanged)
                    {
                        //Check if any other listings or any listing templates are using the existing product, if yes then we cannot make edits and save it over existing product.
                        var productIsInUseElseWhere = IsInUseByAnyOtherListingOrListingTemplate(existingProductID, existingListingID, dbConnection, dbTransaction);
                        // Example: product 40 is used by listing 7 (this one) and listing 8. The
                        // count excludes 7 and finds 1, so a new product is created, and listing 8
                        // keeps product 40 with its old data.
                        if (productIsInUseElseWhere)
                        {
                            productID = SaveProduct(-1, dbConnection, dbTransaction); //create new product
                        }
                        else
                        {
                            // Only this listing uses the product, so it is updated in place and
                            // keeps its ID.
                            productID = SaveProduct(existingProductID, dbConnection, dbTransaction);
                        }
                    }
                    else
                    {
                        productID = existingProductID;
                    }
                }
            }
            catch (Exception e)
            {
                // productID is returned as it stood when the exception occurred, and callers see
                // the failure only through ErrorMessage.
                ErrorMessage = e.Message;
            }

            return productID;
        }

        /// <summary>
        /// The match uses the same values that UpdateProductData would write, so a reused product
        /// already holds them. Find returns 0 when nothing matches.
        /// </summary>
        long GetProductIDThatCanBeReused(DbConnection dbConnection, DbTransaction dbTransaction)
        {
            var obj = new Main.UseCaseHandlers.FindExactSameProduct(_item, _adTemplateID, _consignorID, _consignorPolicyID,
                _storageLocationBin, _avgUnitCost, _trackInventory, _isObsolete, _asin, _mfg, _amznTitle, _amznDescription, 
                _bullet1, _bullet2, _bullet3, _bullet4, _bullet5, _platinum1, _platinum2, _platinum3, _platinum4, _platinum5,
                _keyword1, _keyword2, _keyword3, _keyword4, _keyword5, _genericKeywords);

            return obj.Find(dbConnection, dbTransaction);
        }

        /// <summary>
        /// A productID of -1 creates a product, and an existing ID updates it. The main row is
        /// saved first because the description and picture rows are keyed by the resulting ID. On
        /// failure it returns 0 and sets ErrorMessage.
        /// </summary>
        long SaveProduct(long productID, DbConnection dbConnection, DbTransaction dbTransaction)
        {
            try
            {
                //Create or update product details in database
                productID = SaveProductMainDetails(productID, dbConnection, dbTransaction);
                // SaveProductMainDetails returns -1 only when its select fails. The description
                // and pictures are then skipped.
                if (productID < 0)
                {
                    ErrorMessage = "Database error. Please try again after some time.";
                    return 0;
                }

                //Create or update product description details in database
                SaveProductDescription(productID, dbConnection, dbTransaction);

                //Create or update product pictures details in database
                SaveProductPictures(productID, dbConnection, dbTransaction);
            }
            catch (Exception exc)
            {
                ErrorMessage = exc.Message;
                productID = 0;
            }

            return productID;
        }

        #region Product edits

        /// <summary>
        /// Inserts or updates one Products row. Loading with ID -1 returns no rows, which makes a
        /// new row. After an insert, InventoryID is set to the new ProductID and a matching
        /// Inventory row is added, so product 57 gets InventoryID 57 and an inventory record with
        /// ID 57.
        /// </summary>
        private long SaveProductMainDetails(long productID, DbConnection dbConnection, DbTransaction dbTransaction)
        {
            // The ID is appended as a number, so -1 gives a query that finds no rows.
            string sql = "SELECT * FROM " + DatabaseManager.TableNamesEnum.Products.ToString() + " WHERE ProductID = " + productID;
            DataTable dt = DbManager.ExecuteSelectSQL(sql, null, dbConnection, dbTransaction, true);
            DataRow dr = null;
            if (dt == null)
            {
                return -1;
            }

            bool isNew = false;
            // The new row stays detached until it is filled, so UpdateProductData can set every
            // column before the insert.
            if (dt.Rows.Count == 0)
            {
                dr = dt.NewRow();
                isNew = true;
            }
            else
            {
                dr = dt.Rows[0];
            }

            UpdateProductData(dr, isNew);

            if (isNew)
            {
                dt.Rows.Add(dr);
                // The key column name is passed only on insert. The generated ProductID is then
                // read back from dr on the next line.
                DbManager.SaveChanges(dt, DatabaseManager.TableNamesEnum.Products.ToString(), dbConnection, dbTransaction, "ProductID");
                productID = Convert.ToInt64(dr["ProductID"]);
            }
            else
            {
                DbManager.SaveChanges(dt, DatabaseManager.TableNamesEnum.Products.ToString(), dbConnection, dbTransaction);
            }

            // The productID > 0 check stops the inventory steps from running when no generated ID
            // was read back.
            if (isNew && productID > 0)
            {
                // The row is reloaded after the insert and InventoryID is set to ProductID. This
                // link must exist before AddInventoryRecord creates the Inventory row keyed by the
                // same ID.
                dt = DbManager.GetProductByID(productID, dbConnection, dbTransaction);
                dr = dt.Rows[0];
                dr["InventoryID"] = productID;
                DbManager.SaveChanges(dt, DatabaseManager.TableNamesEnum.Products.ToString(), dbConnection, dbTransaction);

                //You need to add Inventory table row after the product exists on server as we are
                //refering to the productID in the inventory table
                AddInventoryRecord(productID, dbConnection, dbTransaction);
            }

            return productID;
        }

        /// <summary>
        /// Returns true when the product row cannot be loaded, so callers write a product instead
        /// of keeping a missing one. Otherwise it compares the stored row with the captured values
        /// through IsaMatch.
        /// </summary>
        private bool HasProductInfoChanged(long existingProductID, DbConnection dbConnection, DbTransaction dbTransaction)
        {
            var dt = DbManager.GetProductByID(existingProductID, dbConnection, dbTransaction);
            if ((dt == null) || (dt.Rows.Count == 0))
            {
                return true;
            }
            else
            {
                var obj = new Main.UseCaseHandlers.FindExactSameProduct(_item, _adTemplateID, _consignorID, _consignorPolicyID,
                _storageLocationBin, _avgUnitCost, _trackInventory, _isObsolete, _asin, _mfg, _amznTitle, _amznDescription, 
                _bullet1, _bullet2, _bullet3, _bullet4, _bullet5, _platinum1, _platinum2, _platinum3, _platinum4, _platinum5,
                _keyword1, _keyword2, _keyword3, _keyword4, _keyword5, _genericKeywords);

                return !obj.IsaMatch(dt.Rows[0], dbConnection, dbTransaction);
            }
        }

        /// <summary>
        /// True if any listing other than the current one, or any listing template, references the
        /// product. In that case an edit must not overwrite the shared product.
        /// </summary>
        private bool IsInUseByAnyOtherListingOrListingTemplate(long existingProductID, long existingListingID, DbConnection dbConnection, DbTransaction dbTransaction)
        {
            return (GetCountOfListingsUsingProduct(existingProductID, existingListingID, dbConnection, dbTransaction) > 0)
                || (GetCountOfListingTemplatesUsingProduct(existingProductID, dbConnection, dbTransaction) > 0);
        }

        /// <summary>
        /// Excluding existingListingID keeps the listing being saved from counting itself as
        /// another user of the product.
        /// </summary>
        private int GetCountOfListingsUsingProduct(long existingProductID, long existingListingID, DbConnection dbConnection, DbTransaction dbTransaction)
        {
            string sql = "SELECT COUNT(*) FROM " + DatabaseManager.TableNamesEnum.Listing.ToString() + " WHERE ProductID = " + existingProductID
                + " AND ListingID != " + existingListingID;
            return DbManager.ExecuteCountSQL(sql, null, dbConnection, dbTransaction, true);
        }

        /// <summary>
        /// Templates are counted with no exclusion, so any template using the product blocks an
        /// in-place update.
        /// </summary>
        private int GetCountOfListingTemplatesUsingProduct(long existingProductID, DbConnection dbConnection, DbTransaction dbTransaction)
        {
            string sql = "SELECT COUNT(*) FROM " + DatabaseManager.TableNamesEnum.ListingTemplates.ToString() + " WHERE ProductID = " + existingProductID;
            return DbManager.ExecuteCountSQL(sql, null, dbConnection, dbTransaction, true);
        }

        /// <summary>
        /// Writes every product column from the item and the captured editor values. Fields absent
        /// from the item leave an existing row's column untouched. An existing row is first
        /// committed with AcceptChanges, so the values set here are the ones SaveChanges treats as
        /// modified.
        /// </summary>
        private void UpdateProductData(DataRow drProduct, bool isNew)
        {
            if (!isNew)
            {
                drProduct.AcceptChanges();
            }

            // The inferred system is a string, and it is compared with the name of the English
            // enum value to pick the conversion direction.
            var measurementSystem = ViewModel.BLManager.InferMeasurementSystem(_item);

            if (isNew)
            {
                // New rows start with no key and no revision or merge links. Existing rows keep
                // their links.
                drProduct["ProductID"] = DBNull.Value;
                drProduct["RevisedIntoProductID"] = DBNull.Value;
                drProduct["RevisedFromProductID"] = DBNull.Value;
                drProduct["MergedIntoProductID"] = DBNull.Value;
            }

            // A non-blank SellerProvidedTitle takes priority over the item's Title.
            if (string.IsNullOrWhiteSpace(_item.SellerProvidedTitle))
            {
                DbManager.SetFieldValue(drProduct, "Title", _item.Title);
            }
            else
            {
                DbManager.SetFieldValue(drProduct, "Title", _item.SellerProvidedTitle);
            }

            DbManager.SetFieldValue(drProduct, "SubTitle", _item.SubTitle);
            DbManager.SetFieldValue(drProduct, "ConditionDescription", _item.ConditionDescription);
            // LotSize is stored only when the item marks it as specified. Otherwise null is
            // passed.
            DbManager.SetFieldValue(drProduct, "LotSize", _item.LotSizeSpecified ? _item.LotSize : (int?)null);
            DbManager.SetFieldValue(drProduct, "MeasurementSystem", measurementSystem);
            // English input is stored as entered and the metric columns are derived. Lengths use
            // 2.54 per inch, so 10 gives 25.4. WeightMajor uses KILOGRAMS_PER_POUND, so 2 gives
            // 0.90718474.
            if (measurementSystem.Equals(eBayAPIManager.ebaySvc.MeasurementSystemCodeType.English.ToString()))
            {
                // Without ShippingPackageDetails, none of the dimension or weight columns are
                // written. A new row keeps its defaults and an existing row keeps its old values.
                if (_item.ShippingPackageDetails != null)
                {
                    DbManager.SetFieldValue(drProduct, "PackageLength", _item.ShippingPackageDetails.PackageLength == null ? (decimal?)null : _item.ShippingPackageDetails.PackageLength.Value);
                    DbManager.SetFieldValue(drProduct, "PackageWidth", _item.ShippingPackageDetails.PackageWidth == null ? (decimal?)null : _item.ShippingPackageDetails.PackageWidth.Value);
                    // The item's PackageDepth is stored in the PackageHeight column.
                    DbManager.SetFieldValue(drProduct, "PackageHeight", _item.ShippingPackageDetails.PackageDepth == null ? (decimal?)null : _item.ShippingPackageDetails.PackageDepth.Value);
                    DbManager.SetFieldValue(drProduct, "WeightMajor", _item.ShippingPackageDetails.WeightMajor == null ? (decimal?)null : _item.ShippingPackageDetails.WeightMajor.Value);
                    DbManager.SetFieldValue(drProduct, "WeightMinor", _item.ShippingPackageDetails.WeightMinor == null ? (decimal?)null : _item.ShippingPackageDetails.WeightMinor.Value);

                    DbManager.SetFieldValue(drProduct, "MetricPackageLength", _item.ShippingPackageDetails.PackageLength == null ? (decimal?)null : Convert.ToDecimal((double)_item.ShippingPackageDetails.PackageLength.Value * 2.54));
                    DbManager.SetFieldValue(drProduct, "MetricPackageWidth", _item.ShippingPackageDetails.PackageWidth == null ? (decimal?)null : Convert.ToDecimal((double)_item.ShippingPackageDetails.PackageWidth.Value * 2.54));
                    DbManager.SetFieldValue(drProduct, "MetricPackageHeight", _item.ShippingPackageDetails.PackageDepth == null ? (decimal?)null : Convert.ToDecimal((double)_item.ShippingPackageDetails.PackageDepth.Value * 2.54));
                    DbManager.SetFieldValue(drProduct, "MetricWeightMajor", _item.ShippingPackageDetails.WeightMajor == null ? (decimal?)null : Convert.ToDecimal((double)_item.ShippingPackageDetails.WeightMajor.Value * MainNonUIConstantsType.KILOGRAMS_PER_POUND));
                    // WeightMinor is converted with GRAMS_PER_OUNCE, while WeightMajor uses
                    // KILOGRAMS_PER_POUND.
                    DbManager.SetFieldValue(drProduct, "MetricWeightMinor", _item.ShippingPackageDetails.WeightMinor == null ? (decimal?)null : Convert.ToDecimal((double)_item.ShippingPackageDetails.WeightMinor.Value * MainNonUIConstantsType.GRAMS_PER_OUNCE));
                }
            }
            else
            {
                // Non-English input is taken as metric, stored as is, and the English columns are
                // derived by division. A length of 25.4 gives 10, and a WeightMajor of 0.90718474
                // gives 2.
                if (_item.ShippingPackageDetails != null)
                {
                    DbManager.SetFieldValue(drProduct, "PackageLength", _item.ShippingPackageDetails.PackageLength == null ? (decimal?)null : Convert.ToDecimal((double)_item.ShippingPackageDetails.PackageLength.Value / 2.54));
                    DbManager.SetFieldValue(drProduct, "PackageWidth", _item.ShippingPackageDetails.PackageWidth == null ? (decimal?)null : Convert.ToDecimal((double)_item.ShippingPackageDetails.PackageWidth.Value / 2.54));
                    DbManager.SetFieldValue(drProduct, "PackageHeight", _item.ShippingPackageDetails.PackageDepth == null ? (decimal?)null : Convert.ToDecimal((double)_item.ShippingPackageDetails.PackageDepth.Value / 2.54));
                    DbManager.SetFieldValue(drProduct, "WeightMajor", _item.ShippingPackageDetails.WeightMajor == null ? (decimal?)null : Convert.ToDecimal((double)_item.ShippingPackageDetails.WeightMajor.Value / MainNonUIConstantsType.KILOGRAMS_PER_POUND));
                    // Each value goes through double before becoming decimal again, so the derived
                    // English columns carry double precision.
                    DbManager.SetFieldValue(drProduct, "WeightMinor", _item.ShippingPackageDetails.WeightMinor == null ? (decimal?)null : Convert.ToDecimal((double)_item.ShippingPackageDetails.WeightMinor.Value / MainNonUIConstantsType.GRAMS_PER_OUNCE));

                    DbManager.SetFieldValue(drProduct, "MetricPackageLength", _item.ShippingPackageDetails.PackageLength == null ? (decimal?)null : _item.ShippingPackageDetails.PackageLength.Value);
                    DbManager.SetFieldValue(drProduct, "MetricPackageWidth", _item.ShippingPackageDetails.PackageWidth == null ? (decimal?)null : _item.ShippingPackageDetails.PackageWidth.Value);
                    DbManager.SetFieldValue(drProduct, "MetricPackageHeight", _item.ShippingPackageDetails.PackageDepth == null ? (decimal?)null : _item.ShippingPackageDetails.PackageDepth.Value);
                    DbManager.SetFieldValue(drProduct, "MetricWeightMajor", _item.ShippingPackageDetails.WeightMajor == null ? (decimal?)null : _item.ShippingPackageDetails.WeightMajor.Value);
                    DbManager.SetFieldValue(drProduct, "MetricWeightMinor", _item.ShippingPackageDetails.WeightMinor == null ? (decimal?)null : _item.ShippingPackageDetails.WeightMinor.Value);
                }
            }

            // The identifiers start empty. ProductListingDetails supplies them first, and
            // ItemSpecifics only fill the ones still blank.
            string upc = string.Empty;
            string isbn = string.Empty;
            string ean = string.Empty;
            string brand = string.Empty;
            string mpn = string.Empty;
            if (_item.ProductListingDetails != null)
            {
                upc = _item.ProductListingDetails.UPC;
                isbn = _item.ProductListingDetails.ISBN;
                ean = _item.ProductListingDetails.EAN;

                if (_item.ProductListingDetails.BrandMPN != null)
                {
                    brand = _item.ProductListingDetails.BrandMPN.Brand;
                    mpn = _item.ProductListingDetails.BrandMPN.MPN;
                }
            }

            if (_item.ItemSpecifics != null)
            {
                // A specific whose name matches case-insensitively fills an identifier that is
                // still blank with its first value, so the earliest match wins. Example: "upc" =
                // ["111"] followed by "UPC" = ["222"] gives 111.
                foreach (var nv in _item.ItemSpecifics)
                {
                    if (string.IsNullOrWhiteSpace(upc)
                        && nv.Name.Equals("UPC", StringComparison.InvariantCultureIgnoreCase)
                        && nv.Value != null && nv.Value.Length > 0)
                    {
                        upc = nv.Value[0];
                    }
                    if (string.IsNullOrWhiteSpace(isbn)
                        && nv.Name.Equals("ISBN", StringComparison.InvariantCultureIgnoreCase)
                        && nv.Value != null && nv.Value.Length > 0)
                    {
                        isbn = nv.Value[0];
                    }
                    if (string.IsNullOrWhiteSpace(ean)
                        && nv.Name.Equals("EAN", StringComparison.InvariantCultureIgnoreCase)
                        && nv.Value != null && nv.Value.Length > 0)
                    {
                        ean = nv.Value[0];
                    }
                    if (string.IsNullOrWhiteSpace(brand)
                        && nv.Name.Equals("Brand", StringComparison.InvariantCultureIgnoreCase)
                        && nv.Value != null && nv.Value.Length > 0)
                    {
                        brand = nv.Value[0];
                    }
                    if (string.IsNullOrWhiteSpace(mpn)
                        && nv.Name.Equals("MPN", StringComparison.InvariantCultureIgnoreCase)
                        && nv.Value != null && nv.Value.Length > 0)
                    {
                        mpn = nv.Value[0];
                    }
                }
            }

            // The value is written even when empty, so an existing UPC is replaced by whatever was
            // resolved above.
            DbManager.SetFieldValue(drProduct, "UPC", upc);
            if (isNew)
            {
                // Only new rows clear both ISBN columns. On an existing row, the column that does
                // not receive the new ISBN keeps its old value.
                drProduct["ISBN"] = DBNull.Value;
                drProduct["ISBN_13"] = DBNull.Value; //Value set below
            }
            if (!string.IsNullOrWhiteSpace(isbn))
            {
                // Hyphens are removed and then the length decides the column. "1-234-56789-0"
                // becomes 10 characters and goes to ISBN. Any other length, such as 13, goes to
                // ISBN_13.
                isbn = isbn.Replace("-", "");
                if (isbn.Length == 10)
                {
                    DbManager.SetFieldValue(drProduct, "ISBN", isbn);
                }
                else
                {
                    DbManager.SetFieldValue(drProduct, "ISBN_13", isbn);
                }
            }
            DbManager.SetFieldValue(drProduct, "EAN", ean);
            DbManager.SetFieldValue(drProduct, "Brand", brand);
            DbManager.SetFieldValue(drProduct, "MPN", mpn);

            // The eBay reference ID and details URL are written only when ProductListingDetails
            // exists.
            if (_item.ProductListingDetails != null)
            {
                DbManager.SetFieldValue(drProduct, "eBayProductReferenceID", _item.ProductListingDetails.ProductReferenceID);
                DbManager.SetFieldValue(drProduct, "eBayProductDetailsURL", _item.ProductListingDetails.ProductDetailsURL);
            }

            DbManager.SetFieldValue(drProduct, "ASIN", _asin);

            if (isNew)
            {
                drProduct["TrackInventory"] = false; //Value set below
            }

            DbManager.SetFieldValue(drProduct, "SKU", _item.SKU);
            DbManager.SetFieldValue(drProduct, "AverageUnitCost", _avgUnitCost);

            // With no consignor, an empty-string SetFieldValue call is made and then DBNull is
            // assigned directly. The policy and template branches below make only the empty-string
            // call.
            if (_consignorID.HasValue)
            {
                DbManager.SetFieldValue(drProduct, "ConsignorID", _consignorID.Value);
            }
            else
            {
                DbManager.SetFieldValue(drProduct, "ConsignorID", string.Empty);
                drProduct["ConsignorID"] = DBNull.Value;
            }

            if (_consignorPolicyID.HasValue)
            {
                DbManager.SetFieldValue(drProduct, "ConsignorPolicyID", _consignorPolicyID.Value);
            }
            else
            {
                DbManager.SetFieldValue(drProduct, "ConsignorPolicyID", string.Empty);
            }

            if (_adTemplateID.HasValue)
            {
                DbManager.SetFieldValue(drProduct, "ADTemplateID", _adTemplateID.Value);
            }
            else
            {
                DbManager.SetFieldValue(drProduct, "ADTemplateID", string.Empty);
            }

            // These values always overwrite the row, including the TrackInventory default set for
            // new rows.
            DbManager.SetFieldValue(drProduct, "StorageLocationBin", _storageLocationBin);
            DbManager.SetFieldValue(drProduct, "TrackInventory", _trackInventory);
            DbManager.SetFieldValue(drProduct, "IsObsolete", _isObsolete);
            DbManager.SetFieldValue(drProduct, "Mfg", _mfg);
            DbManager.SetFieldValue(drProduct, "AmznTitle", _amznTitle);
            DbManager.SetFieldValue(drProduct, "AmznDescription", _amznDescription);
            DbManager.SetFieldValue(drProduct, "Bullet1", _bullet1);
            DbManager.SetFieldValue(drProduct, "Bullet2", _bullet2);
            DbManager.SetFieldValue(drProduct, "Bullet3", _bullet3);
            DbManager.SetFieldValue(drProduct, "Bullet4", _bullet4);
            DbManager.SetFieldValue(drProduct, "Bullet5", _bullet5);
            DbManager.SetFieldValue(drProduct, "Platinum1", _platinum1);
            DbManager.SetFieldValue(drProduct, "Platinum2", _platinum2);
            DbManager.SetFieldValue(drProduct, "Platinum3", _platinum3);
            DbManager.SetFieldValue(drProduct, "Platinum4", _platinum4);
            DbManager.SetFieldValue(drProduct, "Platinum5", _platinum5);
            DbManager.SetFieldValue(drProduct, "Keyword1", _keyword1);
            DbManager.SetFieldValue(drProduct, "Keyword2", _keyword2);
            DbManager.SetFieldValue(drProduct, "Keyword3", _keyword3);
            DbManager.SetFieldValue(drProduct, "Keyword4", _keyword4);
            DbManager.SetFieldValue(drProduct, "Keyword5", _keyword5);
            DbManager.SetFieldValue(drProduct, "GenericKeywords", _genericKeywords);
        }

        /// <summary>
        /// Keeps one description row per product, inserting or updating it. The stored text is what
        /// BLManager extracts from the item's eBay description. A failed select returns without
        /// saving and without setting ErrorMessage.
        /// </summary>
        private void SaveProductDescription(long productID, DbConnection dbConnection, DbTransaction dbTransaction)
        {
            string sql = "SELECT * FROM " + DatabaseManager.TableNamesEnum.ProductsDescription.ToString() + " WHERE ProductID = " + productID;
            DataTable dt = DbManager.ExecuteSelectSQL(sql, null, dbConnection, dbTransaction, true);
            if (dt == null)
            {
                return;
            }

            DataRow dr = null;
            bool isNew = false;
            if (dt.Rows.Count == 0)
            {
                dr = dt.NewRow();
                isNew = true;
            }
            else
            {
                dr = dt.Rows[0];
            }

            var firstPictureExists = false;
            string description = ViewModel.BLManager.ExtractWLDescriptionFromeBayDescription(_item.Description, out firstPictureExists);

            // ProductID is set on every save, so a new row is linked to the product before it is
            // added.
            DbManager.SetFieldValue(dr, "ProductID", productID);
            DbManager.SetFieldValue(dr, "Description", description);

            if (isNew)
            {
                dt.Rows.Add(dr);
            }

            DbManager.SaveChanges(dt, DatabaseManager.TableNamesEnum.ProductsDescription.ToString(), dbConnection, dbTransaction);
        }

        /// <summary>
        /// Saves the pictures first to get their IDs, then replaces all of the product's picture
        /// links. Existing links are deleted and one row is inserted per ID, with Sno numbered from
        /// 1 in URL order. Three URLs give Sno 1, 2 and 3.
        /// </summary>
        private void SaveProductPictures(long productID, DbConnection dbConnection, DbTransaction dbTransaction)
        {
            //Get all the latest pictures in a list - for each
            //  Check if record to be updated or added in the table
            //  Insert or update the record
            //Delete those records from the table that are not in the list of latest records
            var pictureIDs = SavePictures(dbConnection, dbTransaction);

            //Delete all records of the product and add all records based on latest list
            var sql = "DELETE FROM " + DatabaseManager.TableNamesEnum.ProductPictures + " WHERE ProductID = @p1";
            var dbParameters = DbManager.GetDbParameters(1);
            dbParameters[0].Value = productID;
            // The delete runs before the empty table is loaded. If that load fails, the method
            // returns with the product holding no picture links.
            DbManager.ExecuteSQL(sql, dbParameters, dbConnection, dbTransaction);

            //Add pictures of the product
            var dtWhereClause = "ProductID = -1"; //returns all empty table
            DataTable dt = DbManager.GetEmptyDataTable(DatabaseManager.TableNamesEnum.ProductPictures, dtWhereClause, dbConnection, dbTransaction);
            if (dt == null)
            {
                return;
            }

            int count = 0;
            // Sno counts only the IDs actually returned, so it stays contiguous even when
            // SavePictures skips a URL.
            foreach (var pictureID in pictureIDs)
            {
                count++;
                DataRow dr = dt.NewRow();
                DbManager.SetFieldValue(dr, "ProductID", productID);
                DbManager.SetFieldValue(dr, "PictureID", pictureID);
                DbManager.SetFieldValue(dr, "Sno", count);
                dt.Rows.Add(dr);
            }
            DbManager.SaveChanges(dt, DatabaseManager.TableNamesEnum.ProductPictures.ToString(), dbConnection, dbTransaction);
        }

        /// <summary>
        /// Resolves each picture URL to a Pictures row, found by UploadedPath or inserted, and
        /// returns the PictureIDs in URL order. A repeated URL finds the row inserted for it
        /// earlier in the loop, so URLs A, B, A give IDs x, y, x.
        /// </summary>
        private List<long> SavePictures(DbConnection dbConnection, DbTransaction dbTransaction)
        {
            List<long> pictureIDs = new List<long>();

            if ((_item.PictureDetails == null) || (_item.PictureDetails.PictureURL == null))
            {
                return pictureIDs;
            }

            foreach (var pictureURL in _item.PictureDetails.PictureURL)
            {
                string sql = string.Empty;
                DbParameter[] dbParameters = DbManager.GetDbParameters(1);

                sql = "SELECT * FROM " + DatabaseManager.TableNamesEnum.Pictures.ToString() + " WHERE UploadedPath = @p1";
                dbParameters[0].Value = pictureURL;
                DataTable dt = DbManager.ExecuteSelectSQL(sql, dbParameters, dbConnection, dbTransaction, true);
                if (dt == null)
                {
                    // A failed lookup skips only this URL. The remaining pictures are still saved.
                    continue;
                }

                DataRow dr = null;
                bool isNew = false;
                if (dt.Rows.Count == 0)
                {
                    dr = dt.NewRow();
                    isNew = true;
                }
                else
                {
                    dr = dt.Rows[0];
                }

                if (isNew)
                {
                    dr["PictureID"] = DBNull.Value;
                    dr["LocalComputerName"] = DBNull.Value;
                    // A new row also records the URL as its LocalPath.
                    dr["LocalPath"] = pictureURL; //an uploaded picture will also have an entry in local path, to refer to local path while using wizard
                }

                DbManager.SetFieldValue(dr, "UploadedPath", pictureURL);
                // PictureSource is rewritten on existing rows too, taking the item's current
                // value.
                DbManager.SetFieldValue(dr, "PictureSource", _item.PictureDetails.PictureSource.ToString());

                if (isNew)
                {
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

                if (isNew)
                {
                    dt.Rows.Add(dr);
                    // The key column name is passed only on insert. The generated PictureID is
                    // read from dr after the save.
                    DbManager.SaveChanges(dt, DatabaseManager.TableNamesEnum.Pictures.ToString(), dbConnection, dbTransaction, "PictureID");
                }
                else
                {
                    DbManager.SaveChanges(dt, DatabaseManager.TableNamesEnum.Pictures.ToString(), dbConnection, dbTransaction);
                }
                pictureIDs.Add(Convert.ToInt64(dr["PictureID"]));
            }

            return pictureIDs;
        }
        #endregion

        #region Inventory
        /// <summary>
        /// Creates the product's Inventory row with every quantity and count at zero. It does
        /// nothing if the select fails or a row with this ID already exists, so a second call
        /// cannot add a duplicate.
        /// </summary>
        private void AddInventoryRecord(long inventoryID, DbConnection dbConnection, DbTransaction dbTransaction)
        {
            string sql = "SELECT * FROM " + DatabaseManager.TableNamesEnum.Inventory.ToString() + " WHERE InventoryID = " + inventoryID;
            DataTable dt = DbManager.ExecuteSelectSQL(sql, null, dbConnection, dbTransaction, true);
            if (dt == null)
            {
                return;
            }

            if (dt.Rows.Count > 0)
            {
                //Impossible case, but if it happens, just return
                return;
            }

            DataRow dr = dt.NewRow();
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
            DbManager.SaveChanges(dt, DatabaseManager.TableNamesEnum.Inventory.ToString(), dbConnection, dbTransaction);
        }
        #endregion

        #region Listing data save
        /// <summary>
        /// Writes the listing and runs its follow-up steps. It records the listing's old status and
        /// whether the best-offer or bid counts grew. It then saves through DbManager.SaveListing,
        /// reloads the row for ListingID and the new status, and acts on the row count and on a
        /// change into an ended state.
        /// </summary>
        private Common.UseCaseResponseType SaveItemInDb(DbConnection dbConnection, DbTransaction dbTransaction)
        {
            var ucResponse = new Common.UseCaseResponseType();
            var startTime = DateTime.UtcNow;
            var endTime = DateTime.UtcNow;
            try
            {
                var ebayItemID = _item.ItemID;
                // CustomCode stands for an unknown old status. A listing with no stored or
                // recognisable status therefore counts as not ended before.
                var oldListingStatus = eBayAPIManager.ebaySvc.ListingStatusCodeType.CustomCode;
                var listingDt = DbManager.GetListingByeBayItemID(ebayItemID, dbConnection, dbTransaction);
                if ((listingDt == null) || (listingDt.Rows.Count == 0))
                {
                    // The lookup by the "WL-" prefixed placeholder runs only when no listing has
                    // the real item ID. The rename is saved in the same transaction before
                    // DbManager.SaveListing runs.
                    if (!string.IsNullOrWhiteSpace(_item.ApplicationData) && _item.ApplicationData.StartsWith("WL-"))
                    {
                        //This is a use case where the listing was bought through the web store and the item ID was then
                        //imported. The original item has a placeholder eBay item ID, which is stored in the application data
                        //field just before buying; it is replaced here by the new item ID.
                        listingDt = DbManager.GetListingByeBayItemID(_item.ApplicationData, dbConnection, dbTransaction);
                        if ((listingDt != null) && (listingDt.Rows.Count > 0))
                        {
                            //Get previously saved listing status of the original listing
                            if (!string.IsNullOrWhiteSpace(listingDt.Rows[0]["ListingStatus"] as string)
                                && Enum.IsDefined(typeof(eBayAPIManager.ebaySvc.ListingStatusCodeType), listingDt.Rows[0]["ListingStatus"] as string))
                            {
                                oldListingStatus = (eBayAPIManager.ebaySvc.ListingStatusCodeType)Enum.Parse(typeof(eBayAPIManager.ebaySvc.ListingStatusCodeType), listingDt.Rows[0]["ListingStatus"] as string);
                            }

                            //Copy over the new item ID on the original listing
                            listingDt.Rows[0]["eBayItemID"] = _item.ItemID;
                            // Saving the rename before the count checks below leaves listingDt
                            // holding the original listing's stored counts.
                            DbManager.SaveChanges(listingDt, DatabaseManager.TableNamesEnum.Listing.ToString(), dbConnection, dbTransaction);

                        }
                    }
                }
                else
                {
                    //Get previously saved listing status
                    if (!string.IsNullOrWhiteSpace(listingDt.Rows[0]["ListingStatus"] as string)
                        && Enum.IsDefined(typeof(eBayAPIManager.ebaySvc.ListingStatusCodeType), listingDt.Rows[0]["ListingStatus"] as string))
                    {
                        oldListingStatus = (eBayAPIManager.ebaySvc.ListingStatusCodeType)Enum.Parse(typeof(eBayAPIManager.ebaySvc.ListingStatusCodeType), listingDt.Rows[0]["ListingStatus"] as string);
                    }
                }

                var newBestOfferReceived = false;
                // A new best offer means eBay reports more offers than are stored. A stored count
                // of 2 against 3 from eBay sets the flag, and a DBNull stored count is treated as
                // 0.
                if ((_item.BestOfferDetails != null)
                    && _item.BestOfferDetails.BestOfferCountSpecified
                    && (_item.BestOfferDetails.BestOfferCount > 0))
                {
                    int existingBestOfferCount = 0;
                    //For a newly created listing, there is no record of the listing in the event of which
                    //we cant send any mail notifications for the newly discovered listing
                    if ((listingDt.Rows.Count > 0))
                    {
                        existingBestOfferCount = listingDt.Rows[0]["BestOfferCount"] == DBNull.Value ? 0 : Convert.ToInt32(listingDt.Rows[0]["BestOfferCount"]);
                    }

                    if (_item.BestOfferDetails.BestOfferCount > existingBestOfferCount)
                    {
                        newBestOfferReceived = true;
                    }
                }

                var newBidReceived = false;
                // The same rule is applied to bids. The newBidReceived flag is computed but
                // nothing acts on it.
                if ((_item.SellingStatus != null)
                    && _item.SellingStatus.BidCountSpecified
                    && (_item.SellingStatus.BidCount > 0))
                {
                    int existingBidCount = 0;
                    //For a newly created listing, there is no record of the listing in the event of which
                    //we cant send any mail notifications for the newly discovered listing
                    if ((listingDt.Rows.Count > 0) && (listingDt.Rows[0]["BidCount"] != DBNull.Value))
                    {
                        existingBidCount = Convert.ToInt32(listingDt.Rows[0]["BidCount"]);
                    }

                    if (_item.SellingStatus.BidCount > existingBidCount)
                    {
                        newBidReceived = true;
                    }
                }

                int numRowsAffected;
                startTime = DateTime.UtcNow;
                // numRowsAffected decides the logo handling below: 0 means a new listing and more
                // than 1 an updated one. A count of exactly 1 takes neither branch.
                Main.DatabaseManager.MySqlResponseType response = DbManager.SaveListing(out numRowsAffected, _item, _timeRequestProcessed.Value, _productID, dbConnection, dbTransaction);
                endTime = DateTime.UtcNow;
                Common.LogManagerType.LogInfo(LogManager, "SaveListing()  took " + (endTime - startTime).TotalSeconds + " secs");

                if (response.HasErrors())
                {
                    ucResponse.MergeResponse(response); //ucResponse was never set with any of response's state previously
                    return ucResponse;
                }
                // The row is reloaded because ListingID and the stored ListingStatus are known
                // only after SaveListing.
                listingDt = DbManager.GetListingByeBayItemID(ebayItemID, dbConnection, dbTransaction); //We need it to get newly added item to flag it
                ListingID = Convert.ToInt64(listingDt.Rows[0]["ListingID"]);

                //Add in folder if user wishes, only happens on import...
                AddToFolder(dbConnection, dbTransaction);

                // The false argument and the new ListingID attach the captured custom fields to
                // this listing.
                DbManager.UpdateCustomFieldNamesAndValues(false, ListingID, _cfNamesAndValues, dbConnection, dbTransaction);

                var ebayUserID = _item.Seller.UserID;
                var site = _item.Site;

                //Flag listing as having powered by WL logo or not
                if (numRowsAffected == 0)
                {
                    //0 num of rows affected means we have a new listing
                    startTime = DateTime.UtcNow;
                    // The timing is logged only when the call reports that it flagged the listing.
                    var result = ViewModel.BLManager.FlagListingOnImportIfNeeded(listingDt.Rows[0]);
                    endTime = DateTime.UtcNow;

                    if (result)
                    {
                        Common.LogManagerType.LogInfo(LogManager, "BLManager.FlagListingOnImportIfNeeded()  took " + (endTime - startTime).TotalSeconds + " secs");
                    }
                }
                else if (numRowsAffected > 1)
                {
                    //>1 num of rows affected means we have updated an existing listing

                    var sellerAccountDt = DbManager.GetSellerAccountByUserID(ebayUserID, dbConnection, dbTransaction);
                    var authToken = sellerAccountDt.Rows[0]["eBayAuthToken"] as string;
                    var apiInstance = ApiManager.CreateInstanceWithAuthToken(authToken, ebayUserID);

                    ViewModel.BLManager.RemovePoweredByWLLogoFromActiveItem(_item, apiInstance);

                    DbManager.UpdateListingFlaggedStatus(_item.ItemID, true, dbConnection, dbTransaction);
                }

                if (newBestOfferReceived)
                {
                    //Silently try to add the best offer(s) which wont be added if already existing
                    var ubobHandler = new Main.UseCaseHandlers.ImportBestOffersUseCaseHandler();
                    // The import gets no connection or transaction from this method. Offers that
                    // already exist are not added again.
                    ubobHandler.ImportBestOffers(new List<string>() { ebayUserID }, ebayItemID, true);
                }

                if (newBidReceived)
                {
                    //Nothing really to do - no import bid logic written
                }

                // The new status comes from the reloaded row and is parsed with the same rule as
                // the old one, so an unrecognised value stays CustomCode.
                var newListingStatus = eBayAPIManager.ebaySvc.ListingStatusCodeType.CustomCode;
                if ((!string.IsNullOrWhiteSpace(listingDt.Rows[0]["ListingStatus"] as string))
                    && Enum.IsDefined(typeof(eBayAPIManager.ebaySvc.ListingStatusCodeType), listingDt.Rows[0]["ListingStatus"] as string))
                {
                    newListingStatus = (eBayAPIManager.ebaySvc.ListingStatusCodeType)Enum.Parse(typeof(eBayAPIManager.ebaySvc.ListingStatusCodeType), listingDt.Rows[0]["ListingStatus"] as string);
                }

                //Only when the listing has newly ended
                if ((newListingStatus == eBayAPIManager.ebaySvc.ListingStatusCodeType.Completed
                        || newListingStatus == eBayAPIManager.ebaySvc.ListingStatusCodeType.Ended
                        )
                    && (oldListingStatus != eBayAPIManager.ebaySvc.ListingStatusCodeType.Completed
                        && oldListingStatus != eBayAPIManager.ebaySvc.ListingStatusCodeType.Ended
                        )
                    )
                {
                    //End all other listings having the same SKU, if this setting is ON
                    if (ViewModel.BLManager.IsSyncEndListingsWithSameSKU())
                    {
                        // Runs only when the status changes into Completed or Ended. An old status
                        // of CustomCode with a new one of Completed triggers it, while Ended to
                        // Completed does not.
                        Main.ViewModel.BLManager.EndAllListingsWithMatchingSKUOfItemID(ebayItemID, dbConnection, dbTransaction);
                    }

                    //Apply auto archive policy, as this could cause the listing to be freshly archived
                    ViewModel.BLManager.ExecuteAutoArchiveListingsPolicy(ebayItemID, null, dbConnection, dbTransaction);
                }

                // Counts this listing as one item processed, and it is reached only when every
                // step before it succeeded.
                ucResponse.NumberImpacted++;
            }
            catch (Exception exc)
            {
                ucResponse.AddExceptionMessage(exc);
            }

            return ucResponse;
        }

        /// <summary>
        /// Passes the listing's ListingID, as a string, in a one-item list to AddItemsToFolder. It
        /// needs both a saved listing (ListingID above 0) and a chosen folder.
        /// </summary>
        private void AddToFolder(DbConnection dbConnection, DbTransaction dbTransaction)
        {
            if ((ListingID > 0) && _folderID.HasValue)
            {
                var ebayItemIDs = new List<string>();
                ebayItemIDs.Add(ListingID.ToString());
                DbManager.AddItemsToFolder(_folderID.Value, ebayItemIDs, DataObject.ContentTypeEnum.LI, dbConnection, dbTransaction);
            }
        }
        #endregion
    }
}
