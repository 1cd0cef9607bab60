/*
 * Decides whether the product being edited in a listing already exists in the database, returning
 * its ProductID or 0 when none is found. Find checks the editor first, then tries the row for the
 * editor's own ProductID, and otherwise runs a title query and walks the returned rows. Each
 * candidate row goes through IsaMatch, which runs CompareProductDetails (itself calling
 * CompareDimensionsAndWeights and loading the stored description) and then ComparePictures,
 * stopping at the first mismatch. All comparisons read the CreateListingViewModel's
 * ProductEditorViewModelObj and query the database once or more per candidate row through
 * DbManager.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

namespace Main.ViewModel
{
    public class FindMatchingProduct : BaseViewModel
    {

        public FindMatchingProduct(BaseViewModel owner)
            : base(owner)
        { }

        /// <summary>
        /// Returns 0 both for "no match" and for a failed check; only the checks on the editor
        /// object and its title also set clvm.Message, so callers cannot tell an empty search from
        /// a bad input by the return value alone. A null clvm throws instead.
        /// </summary>
        internal long Find(CreateListingViewModel clvm)
        {
            if (clvm == null)
            {
                throw new ArgumentNullException("clvm");
            }

            if (clvm.ProductEditorViewModelObj == null)
            {
                clvm.Message = new Common.ErrorMessageType("ProductEditorViewModelObj is null");
                return 0;
            }

            if(string.IsNullOrWhiteSpace(clvm.ProductEditorViewModelObj.ProductTitle))
            {
                clvm.Message = new Common.ErrorMessageType("Title must be entered");
                return 0;
            }

            // When the editor already carries a ProductID, that row is tried first; if it no
            // longer matches, the code falls through to the title search rather than returning 0,
            // so an edited product may still match some other stored product with the same title.
            if(clvm.ProductEditorViewModelObj.ProductID > 0)
            {
                DataTable dtProduct = DbManager.GetProductByID(clvm.ProductEditorViewModelObj.ProductID, null, null);
                if(dtProduct != null && dtProduct.Rows.Count > 0)
                {
                    bool isaMatch = IsaMatch(clvm, dtProduct.Rows[0]);
                    if(isaMatch)
                    {
                        return Convert.ToInt64(dtProduct.Rows[0]["ProductID"]);
                    }
                }
            }

            // The title filter is appended with " AND ", so the SQL returned by GetProductsViewSQL
            // must already end inside a WHERE clause for the query to be valid. The prefix
            // qualifies Title with the Products table alias used in that view SQL.
            string prefix = DatabaseManager.BaseSQLServerDatabaseManagerType.GetTablePrefix(DatabaseManager.TableNamesEnum.Products);
            string productsViewSql = DbManager.GetProductsViewSQL(null);
            productsViewSql += " AND " + prefix + ".Title = @p1";

            // The title is passed as parameter @p1 rather than concatenated into the SQL text.
            DbParameter[] dbp = DbManager.GetDbParameters(1);
            dbp[0].Value = clvm.ProductEditorViewModelObj.ProductTitle as object;

            DataTable dtProducts = DbManager.ExecuteSelectSQL(productsViewSql, dbp);

            if (dtProducts == null || dtProducts.Rows.Count == 0)
            {
                return 0;
            }

            dtProducts.TableName = DatabaseManager.TableNamesEnum.Products.ToString();

            DataRow matchingDr = null;

            // Rows are tried in the order the query returns them and the first full match wins, so
            // with two identical stored products the result depends on that order.
            foreach (DataRow dr in dtProducts.Rows)
            {
                bool isaMatch = IsaMatch(clvm, dr);
                if(isaMatch)
                {
                    matchingDr = dr;
                    break;
                }
            }

            if(matchingDr == null)
            {
                return 0;
            }

            return Convert.ToInt64(matchingDr["ProductID"]);
        }

        /// <summary>
        /// Detail fields are compared before pictures; both stages may query the database, and a
        /// mismatch in the details skips the picture query entirely.
        /// </summary>
        private bool IsaMatch(CreateListingViewModel clvm, DataRow drProduct)
        {
            bool isaMatch = CompareProductDetails(clvm, drProduct);
            if (!isaMatch)
            {
                return false;
            }

            isaMatch = ComparePictures(clvm, drProduct);
            if(!isaMatch)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Compares the stored row field by field against the editor and returns false at the first
        /// difference. Most fields must be equal, but some are relaxed: lot sizes up to 1 are
        /// interchangeable, either ISBN may match, the eBay identifiers are compared only when both
        /// sides have a value, and weights only when the editor's weight is above 0.
        /// </summary>
        private bool CompareProductDetails(CreateListingViewModel clvm, DataRow drProduct)
        {
            ProductEditorViewModel pevm = clvm.ProductEditorViewModelObj;
            if(Common.UtilsType.AreNotEqual(drProduct["Title"] as string, pevm.ProductTitle))
            {
                return false;
            }
            if (Common.UtilsType.AreNotEqual(drProduct["SubTitle"] as string, pevm.SubTitle))
            {
                return false;
            }
            if (Common.UtilsType.AreNotEqual(drProduct["ConditionDescription"] as string, pevm.ConditionDescription))
            {
                return false;
            }

            // A lot size above 1 must be stored exactly; otherwise any stored null, 0 or 1 counts
            // as equal. For example, editor LotSize 1 matches a row with LotSize null, but not one
            // with LotSize 3.
            if(pevm.LotSize > 1)
            {
                if (Common.UtilsType.AreNotEqual(drProduct["LotSize"] as int?, new int?(pevm.LotSize), true))
                {
                    return false;
                }
            }
            else
            {
                // All three comparisons must differ for a mismatch, i.e. the row fails only when
                // its LotSize is none of null, 0 and 1.
                if (Common.UtilsType.AreNotEqual(drProduct["LotSize"] as int?, new int?(), true) && 
                    Common.UtilsType.AreNotEqual(drProduct["LotSize"] as int?, new int?(0), true) && 
                    Common.UtilsType.AreNotEqual(drProduct["LotSize"] as int?, new int?(1), true))
                {
                    return false;
                }
            }
            
            if (!CompareDimensionsAndWeights(clvm, drProduct))
            {
                return false;
            }

            if (Common.UtilsType.AreNotEqual(drProduct["UPC"] as string, pevm.UPC))
            {
                return false;
            }

            // The product passes this step when either ISBN or ISBN_13 agrees; it fails only when
            // both differ.
            bool isbnAreSame = true;
            bool isbn_13AreSame = true;

            if (Common.UtilsType.AreNotEqual(drProduct["ISBN_13"] as string, pevm.ISBN_13))
            {
                isbn_13AreSame = false;
            }

            if (Common.UtilsType.AreNotEqual(drProduct["ISBN"] as string, pevm.ISBN))
            {
                isbnAreSame = false;
            }

            if(!isbnAreSame && !isbn_13AreSame)
            {
                return false;
            }

            if (Common.UtilsType.AreNotEqual(drProduct["EAN"] as string, pevm.EAN))
            {
                return false;
            }
            if (Common.UtilsType.AreNotEqual(drProduct["ASIN"] as string, pevm.ASIN))
            {
                return false;
            }
            if (Common.UtilsType.AreNotEqual(drProduct["Mfg"] as string, pevm.Mfg))
            {
                return false;
            }
            if (Common.UtilsType.AreNotEqual(drProduct["Brand"] as string, pevm.Brand))
            {
                return false;
            }
            if (Common.UtilsType.AreNotEqual(drProduct["MPN"] as string, pevm.MPN))
            {
                return false;
            }

            // The eBay reference fields are checked only when the editor has a non-blank value and
            // the row has a non-null one, so a blank on either side never causes a mismatch.
            if(!string.IsNullOrWhiteSpace(pevm.eBayProductReferenceID))
            {
                if (drProduct["eBayProductReferenceID"] != DBNull.Value)
                {
                    if (Common.UtilsType.AreNotEqual(drProduct["eBayProductReferenceID"] as string, pevm.eBayProductReferenceID))
                    {
                        return false;
                    }
                }
            }

            if (!string.IsNullOrWhiteSpace(pevm.eBayProductID))
            {
                if (drProduct["eBayProductID"] != DBNull.Value)
                {
                    if (Common.UtilsType.AreNotEqual(drProduct["eBayProductID"] as string, pevm.eBayProductID))
                    {
                        return false;
                    }
                }
            }

            if (!string.IsNullOrWhiteSpace(pevm.eBayProductDetailsURL))
            {
                if (drProduct["eBayProductDetailsURL"] != DBNull.Value)
                {
                    if (Common.UtilsType.AreNotEqual(drProduct["eBayProductDetailsURL"] as string, pevm.eBayProductDetailsURL))
                    {
                        return false;
                    }
                }
            }

            if (Common.UtilsType.AreNotEqual(drProduct["SKU"] as string, pevm.SKU))
            {
                return false;
            }
          
            // With no consignor selected, the editor side is compared as 0 rather than null; the
            // same rule applies to the consignor policy on the next check.
            if(Common.UtilsType.AreNotEqual(drProduct["ConsignorID"] as long?, new long?(pevm.SelectedConsignor != null ? Convert.ToInt64(pevm.SelectedConsignor["ConsignorID"]) : 0), true))
            {
                return false;
            }
            if (Common.UtilsType.AreNotEqual(drProduct["ConsignorPolicyID"] as long?, new long?(pevm.SelectedConsignorPolicy != null ? Convert.ToInt64(pevm.SelectedConsignorPolicy["ConsignorPolicyID"]) : 0), true))
            {
                return false;
            }
            // Unlike the consignor checks, the template ID is taken from the selected row with "as
            // long?", so a selected template whose TemplateID is not a long compares as null.
            if (Common.UtilsType.AreNotEqual(drProduct["ADTemplateID"] as long?, pevm.SelectedAdTemplate != null ? pevm.SelectedAdTemplate["TemplateID"] as long? : new long?(0), true))
            {
                return false;
            }
            if (Common.UtilsType.AreNotEqual(drProduct["StorageLocationBin"] as string, pevm.StorageLocationBin))
            {
                return false;
            }
            // The stored cost is read as a long and widened to decimal before comparing; a null or
            // non-long column becomes a null decimal. For example, a stored 1250 compares as 1250m
            // against the editor's AverageUnitCost.
            if (Common.UtilsType.AreNotEqual(drProduct["AverageUnitCost"] as long? == null ? new decimal?() : (decimal)(drProduct["AverageUnitCost"] as long?).GetValueOrDefault(), new decimal?(pevm.AverageUnitCost), true))
            {
                return false;
            }

            if (Common.UtilsType.AreNotEqual(new bool?(Convert.ToBoolean(drProduct["TrackInventory"])), new bool?(pevm.TrackInventory), false))
            {
                return false;
            }

            if (Common.UtilsType.AreNotEqual(new bool?(Convert.ToBoolean(drProduct["IsObsolete"])), new bool?(pevm.IsObsolete), false))
            {
                return false;
            }

            if (Common.UtilsType.AreNotEqual(drProduct["AmznTitle"] as string, pevm.AmznTitle))
            {
                return false;
            }
            if (Common.UtilsType.AreNotEqual(drProduct["Bullet1"] as string, pevm.Bullet1))
            {
                return false;
            }
            if (Common.UtilsType.AreNotEqual(drProduct["Bullet2"] as string, pevm.Bullet2))
            {
                return false;
            }
            if (Common.UtilsType.AreNotEqual(drProduct["Bullet3"] as string, pevm.Bullet3))
            {
                return false;
            }
            if (Common.UtilsType.AreNotEqual(drProduct["Bullet4"] as string, pevm.Bullet4))
            {
                return false;
            }
            if (Common.UtilsType.AreNotEqual(drProduct["Bullet5"] as string, pevm.Bullet5))
            {
                return false;
            }
            if (Common.UtilsType.AreNotEqual(drProduct["Platinum1"] as string, pevm.Platinum1))
            {
                return false;
            }
            if (Common.UtilsType.AreNotEqual(drProduct["Platinum2"] as string, pevm.Platinum2))
            {
                return false;
            }
            if (Common.UtilsType.AreNotEqual(drProduct["Platinum3"] as string, pevm.Platinum3))
            {
                return false;
            }
            if (Common.UtilsType.AreNotEqual(drProduct["Platinum4"] as string, pevm.Platinum4))
            {
                return false;
            }
            if (Common.UtilsType.AreNotEqual(drProduct["Platinum5"] as string, pevm.Platinum5))
            {
                return false;
            }
            if (Common.UtilsType.AreNotEqual(drProduct["Keyword1"] as string, pevm.Keyword1))
            {
                return false;
            }
            if (Common.UtilsType.AreNotEqual(drProduct["Keyword2"] as string, pevm.Keyword2))
            {
                return false;
            }
            if (Common.UtilsType.AreNotEqual(drProduct["Keyword3"] as string, pevm.Keyword3))
            {
                return false;
            }
            if (Common.UtilsType.AreNotEqual(drProduct["Keyword4"] as string, pevm.Keyword4))
            {
                return false;
            }
            if (Common.UtilsType.AreNotEqual(drProduct["Keyword5"] as string, pevm.Keyword5))
            {
                return false;
            }
            if (Common.UtilsType.AreNotEqual(drProduct["GenericKeywords"] as string, pevm.GenericKeywords))
            {
                return false;
            }

            if (Common.UtilsType.AreNotEqual(drProduct["AmznDescription"] as string, pevm.AmznDescription))
            {
                return false;
            }

            // The description is not part of the row, so it is fetched by ProductID; this is done
            // last, after every cheaper in-row check has passed.
            long productID = Convert.ToInt64(drProduct["ProductID"]);

            string desc = DbManager.GetProductDescriptionAsString(productID, null, null);
            if (Common.UtilsType.AreNotEqual(desc, pevm.Description))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Picks the English or metric column set by the editor's measurement system and compares
        /// package size always, but weights only when the editor's weight is above 0. A missing
        /// editor dimension is compared as null.
        /// </summary>
        private bool CompareDimensionsAndWeights(CreateListingViewModel clvm, DataRow drProduct)
        {
            ProductEditorViewModel pevm = clvm.ProductEditorViewModelObj;
            // A blank stored measurement system is accepted with any editor selection; only a
            // non-blank stored value must equal it.
            if (!string.IsNullOrWhiteSpace(drProduct["MeasurementSystem"] as string))
            {
                if (Common.UtilsType.AreNotEqual(drProduct["MeasurementSystem"] as string, pevm.SelectedMeasurementSystem))
                {
                    return false;
                }
            }

            // Any selection other than the English code, including null, uses the Metric* columns.
            if (pevm.SelectedMeasurementSystem == eBayAPIManager.ebaySvc.MeasurementSystemCodeType.English.ToString())
            {
                if (Common.UtilsType.AreNotEqual(drProduct["PackageLength"] as decimal?, pevm.PackageLength != null ? pevm.PackageLength.Value : new decimal?(), true))
                {
                    return false;
                }
                if (Common.UtilsType.AreNotEqual(drProduct["PackageWidth"] as decimal?, pevm.PackageWidth != null ? pevm.PackageWidth.Value : new decimal?(), true))
                {
                    return false;
                }
                if (Common.UtilsType.AreNotEqual(drProduct["PackageHeight"] as decimal?, pevm.PackageHeight != null ? pevm.PackageHeight.Value : new decimal?(), true))
                {
                    return false;
                }
                // A zero or missing editor weight skips the check, so such an editor matches
                // whatever weight the row holds.
                if (pevm != null && pevm.WeightMajor != null && pevm.WeightMajor.Value > 0)
                {
                    if (Common.UtilsType.AreNotEqual(drProduct["WeightMajor"] as decimal?, pevm.WeightMajor != null ? pevm.WeightMajor.Value : new decimal?(), true))
                    {
                        return false;
                    }
                }
                if (pevm != null && pevm.WeightMinor != null && pevm.WeightMinor.Value > 0)
                {
                    if (Common.UtilsType.AreNotEqual(drProduct["WeightMinor"] as decimal?, pevm.WeightMinor != null ? pevm.WeightMinor.Value : new decimal?(), true))
                    {
                        return false;
                    }
                }
            }
            else
            {
                if (Common.UtilsType.AreNotEqual(drProduct["MetricPackageLength"] as decimal?, pevm.PackageLength != null ? pevm.PackageLength.Value : new decimal?(), true))
                {
                    return false;
                }
                if (Common.UtilsType.AreNotEqual(drProduct["MetricPackageWidth"] as decimal?, pevm.PackageWidth != null ? pevm.PackageWidth.Value : new decimal?(), true))
                {
                    return false;
                }
                if (Common.UtilsType.AreNotEqual(drProduct["MetricPackageHeight"] as decimal?, pevm.PackageHeight != null ? pevm.PackageHeight.Value : new decimal?(), true))
                {
                    return false;
                }
                if (pevm != null && pevm.WeightMajor != null && pevm.WeightMajor.Value > 0)
                {
                    if (Common.UtilsType.AreNotEqual(drProduct["MetricWeightMajor"] as decimal?, pevm.WeightMajor != null ? pevm.WeightMajor.Value : new decimal?(), true))
                    {
                        return false;
                    }
                }
                if (pevm != null && pevm.WeightMinor != null && pevm.WeightMinor.Value > 0)
                {
                    if (Common.UtilsType.AreNotEqual(drProduct["MetricWeightMinor"] as decimal?, pevm.WeightMinor != null ? pevm.WeightMinor.Value : new decimal?(), true))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Matches only when the stored pictures and the editor's pictures have the same count and
        /// the same PictureID at each position. Two empty sets match, because the loop does not run
        /// and areSame stays true.
        /// </summary>
        private bool ComparePictures(CreateListingViewModel clvm, DataRow drProduct)
        {
            long productID = Convert.ToInt64(drProduct["ProductID"]);

            // A null picture table is treated as a mismatch, not as an empty set.
            DataTable dtProductPictures = DbManager.GetProductPictures(productID);
            if(dtProductPictures == null)
            {
                return false;
            }

            ProductPicturesViewModel ppVm = clvm.ProductEditorViewModelObj.ProductPicturesViewModelObj;
            DataTable dtCurrentPictures = ppVm.GetPictures();

            // Counts are compared before the pairwise loop so that indexing both tables with the
            // same position is within range.
            if(dtCurrentPictures.Rows.Count != dtProductPictures.Rows.Count)
            {
                return false;
            }

            bool areSame = true;

            // pictureID is a 1-based position, not a picture ID; rows are read at pictureID - 1,
            // so the same pictures in a different order do not match.
            for (int pictureID = 1; pictureID <= dtProductPictures.Rows.Count; pictureID++)
            {
                if (Common.UtilsType.AreNotEqual(dtProductPictures.Rows[pictureID - 1]["PictureID"] as long?, dtCurrentPictures.Rows[pictureID - 1]["PictureID"] as long?, true))
                {
                    areSame = false;
                    break;
                }
            }

            return areSame;
        }

    }//eof class
}//eof namespace
