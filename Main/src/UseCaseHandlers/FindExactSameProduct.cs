/*
 * Decides whether an eBay listing item, together with extra catalog values supplied to the
 * constructor, duplicates a product already stored, and returns that product's ID or 0. Find
 * selects candidate product rows by title on the caller's connection and transaction, then tries
 * each one with IsaMatch in query order. IsaMatch runs CompareProductDetails and then
 * ComparePictures, and on success UpdateMiscFieldsFromItemIfMissing copies identifiers from the
 * listing into the matched row and saves it. Every method reads the same fields set once by the
 * constructor, and every database call uses the connection and transaction passed to Find.
 */
using System;
using System.Data;
using System.Data.Common;
using eBayAPIManager.ebaySvc;
using MeasurementSystemCodeType = eBayAPIManager.ebaySvc.MeasurementSystemCodeType;
using Main.DatabaseManager;
using Common;
using Main.ViewModel;

namespace Main.UseCaseHandlers
{
    /// <summary>
    /// The fields are assigned only in the constructor, so every call to Find compares against the
    /// same listing and extra values.
    /// </summary>
    class FindExactSameProduct : BaseUseCaseHandler
    {
        /// <summary>
        /// Supplies the title, subtitle, condition text, lot size, identifiers, package measures,
        /// description, SKU and pictures for the comparisons; Find reads its titles before any
        /// other check.
        /// </summary>
        private ItemType _item;
        /// <summary>
        /// IsaMatch passes this to CompareProductDetails, where it is consulted only when the
        /// listing description contains Warlabel syntax.
        /// </summary>
        private long? _adTemplateID;
        private long? _consignorID;
        private long? _consignorPolicyID;
        private string _storageLocationBin;
        /// <summary>
        /// Declared nullable, yet the constructor takes a plain decimal, so after construction this
        /// always holds a value.
        /// </summary>
        private decimal? _averageUnitCost;
        private bool _trackInventory;
        private bool _isObsolete;
        /// <summary>
        /// This field and the string fields after it do not come from the listing item;
        /// CompareProductDetails compares each one with the product column of the same name, and
        /// nothing else reads them.
        /// </summary>
        private string _asin;
        private string _mfg;
        private string _amznTitle;
        private string _amznDescription;
        private string _bullet1;
        private string _bullet2;
        private string _bullet3;
        private string _bullet4;
        private string _bullet5;
        private string _platinum1;
        private string _platinum2;
        private string _platinum3;
        private string _platinum4;
        private string _platinum5;
        private string _keyword1;
        private string _keyword2;
        private string _keyword3;
        private string _keyword4;
        private string _keyword5;
        private string _genericKeywords;

        /// <summary>
        /// Only copies the arguments into fields; nothing is validated here.
        /// </summary>
        public FindExactSameProduct(
            ItemType item, 
            long? adTemplateID, 
            long? consignorID, 
            long? consignorPolicyID, 
            string storageLocationBin, 
            decimal averageUnitCost, 
            bool trackInventory,
            bool isObsolete,
            string asin,
            string mfg,
            string amznTitle,
            string amznDescription,
            string bullet1,
            string bullet2,
            string bullet3,
            string bullet4,
            string bullet5,
            string platinum1,
            string platinum2,
            string platinum3,
            string platinum4,
            string platinum5,
            string keyword1,
            string keyword2,
            string keyword3,
            string keyword4,
            string keyword5,
            string genericKeywords)
        {
            _item = item;
            _adTemplateID = adTemplateID;
            _consignorID = consignorID;
            _consignorPolicyID = consignorPolicyID;
            _storageLocationBin = storageLocationBin;
            _averageUnitCost = averageUnitCost;
            _trackInventory = trackInventory;
            _isObsolete = isObsolete;
            _asin = asin;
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
        }

        /// <summary>
        /// Returns the ProductID of the first title-matching row that passes IsaMatch. It returns 0
        /// when the query yields nothing or no candidate passes, so callers must treat 0 as "no
        /// duplicate".
        /// </summary>
        internal long Find(DbConnection dbConnection, DbTransaction dbTransaction)
        {
            // first find a product that has the same title
            string productsView = BaseSQLServerDatabaseManagerType.GetTablePrefix(TableNamesEnum.Products);
            // Candidates are limited to rows whose Title equals SellerProvidedTitle when that is
            // set, otherwise _item.Title, the same title CompareProductDetails later tests.
            string sql = DbManager.GetProductsViewSQL() + " AND " + productsView + ".Title = @p1";

            // GetDbParameters(1) supplies the single slot bound to @p1 in the query above.
            DbParameter[] sqlParams = DbManager.GetDbParameters(1);
            sqlParams[0].Value = string.IsNullOrWhiteSpace(_item.SellerProvidedTitle) ? _item.Title : _item.SellerProvidedTitle;

            // A null result is handled the same way as an empty table.
            DataTable dtPotentialDuplicate = DbManager.ExecuteSelectSQL(sql, sqlParams, dbConnection, dbTransaction);
            if (dtPotentialDuplicate == null || dtPotentialDuplicate.Rows.Count == 0)
            {
                return 0; // no match
            }

            // The table is named Products before any row reaches
            // UpdateMiscFieldsFromItemIfMissing, which passes this same table, through
            // drProduct.Table, to DbManager.SaveChanges.
            dtPotentialDuplicate.TableName = TableNamesEnum.Products.ToString();

            DataRow drMatch = null;
            // Candidates are tried in the order the query returns them, and the loop stops at the
            // first match. With two equal products the result depends on that order, and only the
            // first match receives the write-back.
            foreach (DataRow dr in dtPotentialDuplicate.Rows)
            {
                if (IsaMatch(dr, dbConnection, dbTransaction))
                {
                    drMatch = dr;
                    break;
                }
            }

            if (drMatch == null)
            {
                return 0; // no match
            }

            // Convert.ToInt64 accepts whichever integer type the ProductID column holds.
            return Convert.ToInt64(drMatch["ProductID"]);
        }

        /// <summary>
        /// The &amp;&amp; short-circuits, so ComparePictures and its picture query run only after
        /// every field check has passed. A true result always comes with a save of the product row,
        /// so calling this method is not free of side effects.
        /// </summary>
        internal bool IsaMatch(DataRow drProduct, DbConnection dbConnection, DbTransaction dbTransaction)
        {
            // compare selected key fields, this is not an exhaustive match
            // also this method, re-saves some fields from item to product if the fields have been removed
            // in later listings
            bool match = CompareProductDetails(drProduct, _adTemplateID, dbConnection, dbTransaction)
                && ComparePictures(drProduct, dbConnection, dbTransaction);
            if (!match)
            {
                return false;
            }

            // Runs only after a full match, so a candidate that fails is never modified.
            UpdateMiscFieldsFromItemIfMissing(drProduct, dbConnection, dbTransaction);

            return true;
        }

        /// <summary>
        /// Gathers the listing's identifiers and writes them into the matched row, then saves.
        /// Unlike CompareProductDetails, item specifics here override ProductListingDetails: each
        /// matching specific replaces the value taken earlier, and a later specific with the same
        /// name replaces an earlier one.
        /// </summary>
        private void UpdateMiscFieldsFromItemIfMissing(DataRow drProduct, DbConnection dbConnection, DbTransaction dbTransaction)
        {
            string upc = string.Empty;
            string isbn = string.Empty;
            string isbn13 = string.Empty;
            string ean = string.Empty;
            string brand = string.Empty;
            string mpn = string.Empty;

            if (_item.ProductListingDetails != null)
            {
                upc = _item.ProductListingDetails.UPC;
                if (!string.IsNullOrWhiteSpace(_item.ProductListingDetails.ISBN))
                {
                    // An ISBN of exactly 10 characters goes to the ISBN column, and one of any
                    // other length, such as 13 or 12, goes to ISBN_13.
                    if (_item.ProductListingDetails.ISBN.Length == 10)
                    {
                        isbn = _item.ProductListingDetails.ISBN;
                    }
                    else
                    {
                        isbn13 = _item.ProductListingDetails.ISBN;
                    }
                }
                ean = _item.ProductListingDetails.EAN;
                if (_item.ProductListingDetails.BrandMPN != null)
                {
                    brand = _item.ProductListingDetails.BrandMPN.Brand;
                    mpn = _item.ProductListingDetails.BrandMPN.MPN;
                }
            }

            if (_item.ItemSpecifics != null)
            {
                // Names are compared ignoring case, so "upc" and "UPC" are treated alike, and only
                // the first entry of each value list is used.
                foreach (NameValueListType nvl in _item.ItemSpecifics)
                {
                    if (nvl.Name.Equals("UPC", StringComparison.InvariantCultureIgnoreCase)
                        && nvl.Value != null && nvl.Value.Length > 0)
                    {
                        upc = nvl.Value[0];
                    }
                    if (nvl.Name.Equals("ISBN", StringComparison.InvariantCultureIgnoreCase)
                       && nvl.Value != null && nvl.Value.Length > 0)
                    {
                        if (nvl.Value[0].Length == 10)
                        {
                            isbn = nvl.Value[0];
                        }
                        else
                        {
                            isbn13 = nvl.Value[0];
                        }
                    }
                    if (nvl.Name.Equals("EAN", StringComparison.InvariantCultureIgnoreCase)
                       && nvl.Value != null && nvl.Value.Length > 0)
                    {
                        ean = nvl.Value[0];
                    }
                    if (nvl.Name.Equals("Brand", StringComparison.InvariantCultureIgnoreCase)
                       && nvl.Value != null && nvl.Value.Length > 0)
                    {
                        brand = nvl.Value[0];
                    }
                    if (nvl.Name.Equals("MPN", StringComparison.InvariantCultureIgnoreCase)
                       && nvl.Value != null && nvl.Value.Length > 0)
                    {
                        mpn = nvl.Value[0];
                    }
                }
            }

            // set values
            DbManager.SetFieldValue(drProduct, "UPC", upc);
            // Only one ISBN column is written, and ISBN_13 takes precedence. The other column
            // keeps its stored value, which the either-one ISBN match relies on. When the listing
            // has no ISBN at all, both columns keep their stored values.
            if (!string.IsNullOrWhiteSpace(isbn13))
            {
                DbManager.SetFieldValue(drProduct, "ISBN_13", isbn13);
            }
            else if (!string.IsNullOrWhiteSpace(isbn))
            {
                DbManager.SetFieldValue(drProduct, "ISBN", isbn);
            }
            // EAN, Brand and MPN, like UPC above, are handed to SetFieldValue with whatever was
            // collected, even an empty string. In contrast, the ISBN columns and the eBay
            // reference fields are written only under the conditions around them.
            DbManager.SetFieldValue(drProduct, "EAN", ean);
            DbManager.SetFieldValue(drProduct, "Brand", brand);
            DbManager.SetFieldValue(drProduct, "MPN", mpn);

            if (_item.ProductListingDetails != null)
            {
                // The reference ID and details URL are written only into columns that hold DBNull,
                // so a stored value is never replaced. Because CompareProductDetails accepts a
                // DBNull column, this is how a product picks up these values on a later match.
                if (!string.IsNullOrWhiteSpace(_item.ProductListingDetails.ProductReferenceID))
                {
                    if (drProduct["eBayProductReferenceID"] == DBNull.Value)
                    {
                        DbManager.SetFieldValue(drProduct, "eBayProductReferenceID", _item.ProductListingDetails.ProductReferenceID);
                    }
                }
                if (!string.IsNullOrWhiteSpace(_item.ProductListingDetails.ProductDetailsURL))
                {
                    if (drProduct["eBayProductDetailsURL"] == DBNull.Value)
                    {
                        DbManager.SetFieldValue(drProduct, "eBayProductDetailsURL", _item.ProductListingDetails.ProductDetailsURL);
                    }
                }
            }

            // The whole candidate table is passed, not just this row; this method changed only
            // this row.
            DbManager.SaveChanges(drProduct.Table, TableNamesEnum.Products.ToString(), dbConnection, dbTransaction);
        }

        /// <summary>
        /// Checks fields in a fixed order and returns false at the first difference. The in-memory
        /// comparisons come first, and the product-description read and the ADTemplateID rule come
        /// last. adTemplateID arrives as a parameter even though the same value is held in
        /// _adTemplateID.
        /// </summary>
        private bool CompareProductDetails(DataRow drProduct, long? adTemplateID, DbConnection dbConnection, DbTransaction dbTransaction)
        {
            if (string.IsNullOrWhiteSpace(_item.SellerProvidedTitle))
            {
                if(UtilsType.AreNotEqual(drProduct["Title"] as string, _item.Title))
                {
                    return false;
                }
            }
            else
            {
                if (UtilsType.AreNotEqual(drProduct["Title"] as string, _item.SellerProvidedTitle))
                {
                    return false;
                }
            }

            if (UtilsType.AreNotEqual(drProduct["SubTitle"] as string, _item.SubTitle))
            {
                return false;
            }

            if (UtilsType.AreNotEqual(drProduct["ConditionDescription"] as string, _item.ConditionDescription))
            {
                return false;
            }
            
           // Lot size is compared only when the listing marks it as specified; an unspecified lot
           // size matches any stored value.
           if (_item.LotSizeSpecified)
            {
                if (UtilsType.AreNotEqual(drProduct["LotSize"] as int?, _item.LotSize, true))
                {
                    return false;
                }
            }

            // The inferred system string decides which set of columns CompareDimensionsAndWeights
            // reads.
            string measurementSystem = BLManager.InferMeasurementSystem(_item);

            if (!CompareDimensionsAndWeights(measurementSystem, drProduct))
            {
                return false;
            }

            string upc = string.Empty;
            string isbn = string.Empty;
            string isbn13 = string.Empty;
            string ean = string.Empty;
            string brand = string.Empty;
            string mpn = string.Empty;

            // Here ProductListingDetails takes precedence, and item specifics below only fill an
            // identifier that is still blank, the reverse of UpdateMiscFieldsFromItemIfMissing.
            // Example: if ProductListingDetails gives a UPC and a "UPC" specific gives another,
            // the ProductListingDetails value is compared.
            if (_item.ProductListingDetails != null)
            {
                upc = _item.ProductListingDetails.UPC;
                if (!string.IsNullOrWhiteSpace(_item.ProductListingDetails.ISBN))
                {
                    if (_item.ProductListingDetails.ISBN.Length == 10)
                    {
                        isbn = _item.ProductListingDetails.ISBN;
                    }
                    else
                    {
                        isbn13 = _item.ProductListingDetails.ISBN;
                    }
                }
                ean = _item.ProductListingDetails.EAN;
                if (_item.ProductListingDetails.BrandMPN != null)
                {
                    brand = _item.ProductListingDetails.BrandMPN.Brand;
                    mpn = _item.ProductListingDetails.BrandMPN.MPN;
                }
            }

            if (_item.ItemSpecifics != null)
            {
                foreach (NameValueListType nvl in _item.ItemSpecifics)
                {
                    if (string.IsNullOrWhiteSpace(upc)
                        && nvl.Name.Equals("UPC", StringComparison.InvariantCultureIgnoreCase)
                        && nvl.Value != null && nvl.Value.Length > 0)
                    {
                        upc = nvl.Value[0];
                    }
                    // The blank test checks isbn only. A 10-character specific is taken only if
                    // isbn is still blank, while a specific of any other length is written to
                    // isbn13 even when isbn13 already holds a value.
                    if (string.IsNullOrWhiteSpace(isbn)
                       && nvl.Name.Equals("ISBN", StringComparison.InvariantCultureIgnoreCase)
                       && nvl.Value != null && nvl.Value.Length > 0)
                    {
                        if (nvl.Value[0].Length == 10)
                        {
                            isbn = nvl.Value[0];
                        }
                        else
                        {
                            isbn13 = nvl.Value[0];
                        }
                    }
                    if (string.IsNullOrWhiteSpace(ean) 
                        && nvl.Name.Equals("EAN", StringComparison.InvariantCultureIgnoreCase)
                       && nvl.Value != null && nvl.Value.Length > 0)
                    {
                        ean = nvl.Value[0];
                    }
                    if (string.IsNullOrWhiteSpace(brand) 
                        && nvl.Name.Equals("Brand", StringComparison.InvariantCultureIgnoreCase)
                       && nvl.Value != null && nvl.Value.Length > 0)
                    {
                        brand = nvl.Value[0];
                    }
                    if (string.IsNullOrWhiteSpace(mpn) 
                        && nvl.Name.Equals("MPN", StringComparison.InvariantCultureIgnoreCase)
                       && nvl.Value != null && nvl.Value.Length > 0)
                    {
                        mpn = nvl.Value[0];
                    }
                }
            }

            if (UtilsType.AreNotEqual(drProduct["UPC"] as string, upc))
            {
                return false;
            }

            // ISBN can be assigned to product or ISBN_13 can be assigned to product,
            // so a match on either one is enough
            bool isbnMatch = true;
            bool isbn13Match = true;
            // Example: the listing gives only a 13-character ISBN, so isbn stays empty; the
            // product passes if its ISBN_13 equals that value, whatever its ISBN column holds.
            if(UtilsType.AreNotEqual(drProduct["ISBN_13"] as string, isbn13))
            {
                isbn13Match = false;
            }
            if (UtilsType.AreNotEqual(drProduct["ISBN"] as string, isbn))
            {
                isbnMatch = false;
            }
            if(!isbnMatch && !isbn13Match)
            {
                return false;
            }

            if (UtilsType.AreNotEqual(drProduct["EAN"] as string, ean))
            {
                return false;
            }

            if (UtilsType.AreNotEqual(drProduct["ASIN"] as string, _asin)) // not item but still important key match field
            {
                return false;
            }

            if (UtilsType.AreNotEqual(drProduct["Brand"] as string, brand))
            {
                return false;
            }

            if (UtilsType.AreNotEqual(drProduct["MPN"] as string, mpn))
            {
                return false;
            }

            // The reference ID and details URL rule out a match only when both sides have a value
            // and the values differ. A DBNull product column, or a blank listing value, passes.
            if (_item.ProductListingDetails != null) 
            {
                if (!string.IsNullOrWhiteSpace(_item.ProductListingDetails.ProductReferenceID))
                {
                    if (drProduct["eBayProductReferenceID"] != DBNull.Value)
                    {
                        if (UtilsType.AreNotEqual(drProduct["eBayProductReferenceID"] as string, _item.ProductListingDetails.ProductReferenceID))
                        {
                            return false;
                        }
                    }
                } 
                if (!string.IsNullOrWhiteSpace(_item.ProductListingDetails.ProductDetailsURL))
                {
                    if (drProduct["eBayProductDetailsURL"] != DBNull.Value)
                    {
                        if (UtilsType.AreNotEqual(drProduct["eBayProductDetailsURL"] as string, _item.ProductListingDetails.ProductDetailsURL))
                        {
                            return false;
                        }
                    }
                }
            }
           
            // From here on the checks cover seller-side data: SKU from the listing, then
            // consignor, storage, cost, inventory flags and Amazon-style text from the
            // constructor, each compared with the column of the same name.
            if(UtilsType.AreNotEqual(drProduct["SKU"] as string, _item.SKU))
            {
                return false;
            }

            if (UtilsType.AreNotEqual(drProduct["ConsignorID"] as long?, _consignorID, true))
            {
                return false;
            }
            if (UtilsType.AreNotEqual(drProduct["ConsignorPolicyID"] as long?, _consignorPolicyID, true))
            {
                return false;
            }
            if (UtilsType.AreNotEqual(drProduct["StorageLocationBin"] as string, _storageLocationBin))
            {
                return false;
            }
            if (UtilsType.AreNotEqual(drProduct["AverageUnitCost"] as decimal?, _averageUnitCost, true))
            {
                return false;
            }
            // The TrackInventory and IsObsolete columns go through Convert.ToBoolean and are
            // wrapped as bool?, so they use the same nullable AreNotEqual form as the values
            // above.
            if (UtilsType.AreNotEqual(new bool?(Convert.ToBoolean(drProduct["TrackInventory"])), _trackInventory, false))
            {
                return false;
            }
            if (UtilsType.AreNotEqual(new bool?(Convert.ToBoolean(drProduct["IsObsolete"])), _isObsolete, false))
            {
                return false;
            }
            if (UtilsType.AreNotEqual(drProduct["ASIN"] as string, _asin))
            {
                return false;
            }
            if (UtilsType.AreNotEqual(drProduct["MFG"] as string, _mfg))
            {
                return false;
            }
            if (UtilsType.AreNotEqual(drProduct["AmznTitle"] as string, _amznTitle))
            {
                return false;
            }
            if (UtilsType.AreNotEqual(drProduct["AmznDescription"] as string, _amznDescription))
            {
                return false;
            }
            if (UtilsType.AreNotEqual(drProduct["Bullet1"] as string, _bullet1))
            {
                return false;
            }
            if (UtilsType.AreNotEqual(drProduct["Bullet2"] as string, _bullet2))
            {
                return false;
            }
            if (UtilsType.AreNotEqual(drProduct["Bullet3"] as string, _bullet3))
            {
                return false;
            }
            if (UtilsType.AreNotEqual(drProduct["Bullet4"] as string, _bullet4))
            {
                return false;
            }
            if (UtilsType.AreNotEqual(drProduct["Bullet5"] as string, _bullet5))
            {
                return false;
            }
            if (UtilsType.AreNotEqual(drProduct["Platinum1"] as string, _platinum1))
            {
                return false;
            }
            if (UtilsType.AreNotEqual(drProduct["Platinum2"] as string, _platinum2))
            {
                return false;
            }
            if (UtilsType.AreNotEqual(drProduct["Platinum3"] as string, _platinum3))
            {
                return false;
            }
            if (UtilsType.AreNotEqual(drProduct["Platinum4"] as string, _platinum4))
            {
                return false;
            }
            if (UtilsType.AreNotEqual(drProduct["Platinum5"] as string, _platinum5))
            {
                return false;
            }
            if (UtilsType.AreNotEqual(drProduct["Keyword1"] as string, _keyword1))
            {
                return false;
            }
            if (UtilsType.AreNotEqual(drProduct["Keyword2"] as string, _keyword2))
            {
                return false;
            }
            if (UtilsType.AreNotEqual(drProduct["Keyword3"] as string, _keyword3))
            {
                return false;
            }
            if (UtilsType.AreNotEqual(drProduct["Keyword4"] as string, _keyword4))
            {
                return false;
            }
            if (UtilsType.AreNotEqual(drProduct["Keyword5"] as string, _keyword5))
            {
                return false;
            }
            if (UtilsType.AreNotEqual(drProduct["GenericKeywords"] as string, _genericKeywords))
            {
                return false;
            }
            
            // If the Description has Warlabel syntax then the product row should contain
            // the matching ADTemplateID, otherwise it should have none.
            bool hasWarlabelsyntax;
            // The call also reports through hasWarlabelsyntax whether the syntax was present,
            // which selects the ADTemplateID rule below. The extracted text is compared with the
            // product description stored for this ProductID, which costs one more database read
            // per candidate.
            string wlDescriptionFromeBayDescription = BLManager.ExtractWLDescriptionFromeBayDescription(_item.Description, out hasWarlabelsyntax);
            string wlProductDescription = DbManager.GetProductDescriptionAsString(Convert.ToInt64(drProduct["ProductID"]), dbConnection, dbTransaction);
            if (UtilsType.AreNotEqual(wlDescriptionFromeBayDescription, wlProductDescription))
            {
                return false;
            }

            // The `as long?` cast yields null when the column is DBNull or holds a value that is
            // not an Int64.
            long? productAdTemplateID = drProduct["ADTemplateID"] as long?;

            // Example: with Warlabel syntax and adTemplateID 5, a product with ADTemplateID 5
            // passes, while one with 0, null or 7 fails. If adTemplateID is null, no product can
            // pass this branch. Without the syntax, only a product whose ID is null, 0 or negative
            // passes.
            if (hasWarlabelsyntax)
            {
                if (productAdTemplateID == null || productAdTemplateID == 0
                    || productAdTemplateID != adTemplateID)
                {
                    return false;
                }
            }
            else
            {
                if (productAdTemplateID != null && productAdTemplateID > 0)
                {
                    return false;
                }
            }
            
            return true;
        }

        /// <summary>
        /// A blank stored MeasurementSystem skips the system check, so such a row is still compared
        /// on the column set chosen by the listing's system. English selects the plain columns, and
        /// any other value selects the Metric columns.
        /// </summary>
        private bool CompareDimensionsAndWeights(string measurementSystem, DataRow drProduct)
        {
            if (!string.IsNullOrWhiteSpace(drProduct["MeasurementSystem"] as string))
            {
                if (UtilsType.AreNotEqual(drProduct["MeasurementSystem"] as string, measurementSystem))
                {
                    return false;
                }
            }
            if (measurementSystem == MeasurementSystemCodeType.English.ToString())
            {
                if (UtilsType.AreNotEqual(drProduct["PackageLength"] as decimal?, _item.ShippingPackageDetails?.PackageLength == null ? (decimal?)null : _item.ShippingPackageDetails.PackageLength.Value, true))
                {
                    return false;
                }

                if (UtilsType.AreNotEqual(drProduct["PackageWidth"] as decimal?, _item.ShippingPackageDetails?.PackageWidth == null ? (decimal?)null : _item.ShippingPackageDetails.PackageWidth.Value, true))
                {
                    return false;
                }

                // The listing's PackageDepth is compared with the PackageHeight column.
                if (UtilsType.AreNotEqual(drProduct["PackageHeight"] as decimal?, _item.ShippingPackageDetails?.PackageDepth == null ? (decimal?) null : _item.ShippingPackageDetails.PackageDepth.Value, true))
                {
                    return false;
                }

                // Weights are compared only when the listing has a positive value, so a missing or
                // zero weight matches any stored weight. Example: WeightMajor 0 and WeightMinor 8
                // means only the minor weight is compared. The dimensions above are compared even
                // when the listing has none.
                if (_item.ShippingPackageDetails?.WeightMajor != null && _item.ShippingPackageDetails.WeightMajor.Value > 0)
                {
                    if (UtilsType.AreNotEqual(drProduct["WeightMajor"] as decimal?, _item.ShippingPackageDetails.WeightMajor == null ? (decimal?) null : _item.ShippingPackageDetails.WeightMajor.Value, true))
                    {
                        return false;
                    }
                }

                if (_item.ShippingPackageDetails?.WeightMinor != null && _item.ShippingPackageDetails.WeightMinor.Value > 0)
                {
                    if (UtilsType.AreNotEqual(drProduct["WeightMinor"] as decimal?, _item.ShippingPackageDetails.WeightMinor == null ? (decimal?) null : _item.ShippingPackageDetails.WeightMinor.Value, true))
                    {
                        return false;
                    }
                }
            }
            else
            {
                // Any system other than English, including an empty inferred value, lands here,
                // and the listing's numbers are compared with the Metric columns without
                // conversion.
                if (UtilsType.AreNotEqual(drProduct["MetricPackageLength"] as decimal?, _item.ShippingPackageDetails?.PackageLength == null ? (decimal?) null : _item.ShippingPackageDetails.PackageLength.Value, true))
                {
                    return false;
                }

                if (UtilsType.AreNotEqual(drProduct["MetricPackageWidth"] as decimal?, _item.ShippingPackageDetails?.PackageWidth == null ? (decimal?)null : _item.ShippingPackageDetails.PackageWidth.Value, true))
                {
                    return false;
                }

                if (UtilsType.AreNotEqual(drProduct["MetricPackageHeight"] as decimal?, _item.ShippingPackageDetails?.PackageDepth == null ? (decimal?)null : _item.ShippingPackageDetails.PackageDepth.Value, true))
                {
                    return false;
                }

                if (_item.ShippingPackageDetails?.WeightMajor != null && _item.ShippingPackageDetails.WeightMajor.Value > 0)
                {
                    if (UtilsType.AreNotEqual(drProduct["MetricWeightMajor"] as decimal?, _item.ShippingPackageDetails?.WeightMajor == null ? (decimal?)null : _item.ShippingPackageDetails.WeightMajor.Value, true))
                    {
                        return false;
                    }
                }
                if (_item.ShippingPackageDetails?.WeightMinor != null && _item.ShippingPackageDetails.WeightMinor.Value > 0)
                {
                    if (UtilsType.AreNotEqual(drProduct["MetricWeightMinor"] as decimal?, _item.ShippingPackageDetails?.WeightMinor == null ? (decimal?)null : _item.ShippingPackageDetails.WeightMinor.Value, true))
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Treats pictures as ordered lists of URLs that must be identical in length, order and
        /// text.
        /// </summary>
        private bool ComparePictures(DataRow drProduct, DbConnection dbConnection, DbTransaction dbTransaction)
        {
            long productID = Convert.ToInt64(drProduct["ProductID"]);
            DataTable dtExistingProductImages = DbManager.GetAllPicturesForProduct(productID, dbConnection, dbTransaction);
            // A null picture table counts as no match here, whereas in Find a null result means no
            // candidates at all.
            if (dtExistingProductImages == null)
            {
                return false;
            }

            // check that the image shown on eBay are the same as the images for the product
            if (_item.PictureDetails == null || _item.PictureDetails.PictureURL == null)
            {
                // When the listing has no picture list, the product matches only if it has no
                // stored images.
                if (dtExistingProductImages.Rows.Count == 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }

            // The counts must be equal before any URL is compared.
            if (_item.PictureDetails.PictureURL.Length != dtExistingProductImages.Rows.Count)
            {
                return false;
            }

            bool match = true;
            // The loop counts from 1 and indexes with i - 1, comparing position i of PictureURL
            // with row i's UploadedPath. The != test is ordinal and case-sensitive, so URLs that
            // are the same but in a different order, or that differ only in case, fail. Example:
            // listing [A, B] against rows [B, A] fails at the first position.
            for (int i = 1; i <= dtExistingProductImages.Rows.Count; i++)
            {
                string ebayItemImageURL = _item.PictureDetails.PictureURL[i - 1];
                if (dtExistingProductImages.Rows[i - 1]["UploadedPath"] as string != ebayItemImageURL)
                {
                    match = false;
                    break;
                }
            }

            return match;
        }
    }
}
