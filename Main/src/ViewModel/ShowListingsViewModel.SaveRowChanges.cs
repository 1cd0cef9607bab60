/*
 * Writes the edits from one row of the listings grid back to the stored listing, then revises that
 * listing through a listing editor. A few flag columns go straight onto a freshly loaded database
 * row and are saved first. Every other grid column is checked for presence and, if present, copied
 * into a CreateListingViewModel loaded in Revise mode for the same listing. That editor then saves
 * the listing (item IDs starting with "WL-") or submits it. Once the editor stage starts, the
 * finally block accepts the grid row, closes the editor, applies any AutoList change and refreshes
 * the row from the database, whether the copying finished or stopped on an error.
 */
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows;
using eBayAPIManager.ebaySvc;
using eBayAPIManager;
using Common;

using Data = System.Data;
using DbDataReader = System.Data.Common.DbDataReader;
using DbConnection = System.Data.Common.DbConnection;
using DbTransaction = System.Data.Common.DbTransaction;
using DbParameter = System.Data.Common.DbParameter;

using DbType = System.Data.DbType;

using Main.DataObject;
using Main.Helper;
using Main.Model;

using MahApps.Metro;
using MahApps.Metro.Controls;

using Microsoft.VisualBasic.FileIO;
using Microsoft.Win32;
using System.ComponentModel.DataAnnotations;

using System;

namespace Main.ViewModel
{
    public partial class ShowListingsViewModel : BaseViewModel
    {
        #region Private Methods
        /// <summary>
        /// Takes the grid's DataRowView for the edited listing. Only columns that exist in the
        /// row's table are read, so a column missing from the view leaves the stored value or
        /// editor field as it was loaded. Results are reported through Owner.Message and the row's
        /// SYSTEM_MESSAGE column, not through a return value, and the caller learns of failures
        /// only through those two places.
        /// </summary>
        private void SaveChangesToRowInBG(Data.DataRowView drvListing)
        {
            {
                // A null row means there is nothing to save. Returning here happens before the try
                // below, so none of the cleanup in finally runs and no database work is done.
                if (drvListing == null) return;

                // One connection serves the reload, the flag save, the custom field extraction and
                // the final row refresh. It is disposed only after the finally block below has
                // run, so the refresh inside finally still has an open connection.
                using (var lcStatementCon = DbManager.GetConnection(true))
                {
                    // No transaction is begun anywhere in this method. This null is what every
                    // database call here receives as its transaction argument, including the
                    // refresh in finally.
                    DbTransaction lcTransaction = null;

                    // This listing ID keys the database lookup, the editor's Initialize call, the
                    // AutoList toggle and the row refresh. Convert.ToInt64 throws on a DBNull
                    // cell, and at this point no try block is active, so such an exception leaves
                    // the method.
                    var lvListingID = Convert.ToInt64(drvListing[Main.Helper.TableHelper.Listing.ListingIDColName]);
                    // Reloads the stored listing instead of using the grid copy, so the flag
                    // columns below are written onto current database values and the price
                    // decision further down reads the stored OriginalPrice.
                    var lcListingDataTable = DbManager.GetListingByListingID(lvListingID, null, false, lcStatementCon, lcTransaction);
                    // When the listing is no longer stored, the method quits silently. There is no
                    // message, no AcceptChanges and no refresh, so the grid row keeps its pending
                    // edits.
                    if (lcListingDataTable == null || lcListingDataTable.Rows.Count == 0)
                    {
                        return;
                    }

                    // These three locals carry the AutoList decision out to the finally block,
                    // where the change is applied only after the editor work has ended.
                    var lvDetectAutoListChanged = false;
                    var oldAutoList = false;
                    var lvNewAutoList = false;
                    // Only the first returned row is used. It is both the target of the flag save
                    // and the source of the stored OriginalPrice and the custom field extraction.
                    var lcListingDataRow = lcListingDataTable.Rows[0];
                    // IsArchived is copied onto the stored row whenever the column is shown,
                    // whether or not the user changed it.
                    if (drvListing.Row.Table.Columns.Contains("IsArchived"))
                    {
                        lcListingDataRow["IsArchived"] = drvListing["IsArchived"];
                    }

                    // AutoList is compared, not copied. The stored value and the grid value are
                    // read, and only a difference sets the flag. For example, stored false and
                    // grid true give lvDetectAutoListChanged true and lvNewAutoList true.
                    // Convert.ToBoolean throws on a DBNull in either place, before anything has
                    // been saved.
                    if (drvListing.Row.Table.Columns.Contains("AutoList"))
                    {
                        oldAutoList = Convert.ToBoolean(lcListingDataRow["AutoList"]);
                        lvNewAutoList = Convert.ToBoolean(drvListing["AutoList"]);
                        if (oldAutoList != lvNewAutoList)
                        {
                            lvDetectAutoListChanged = true;
                        }
                    }

                    // MarkedAsSoldOffeBay is written to the stored row the same way as IsArchived,
                    // with no comparison and no DBNull handling.
                    if (drvListing.Row.Table.Columns.Contains("MarkedAsSoldOffeBay"))
                    {
                        lcListingDataRow["MarkedAsSoldOffeBay"] = drvListing["MarkedAsSoldOffeBay"];
                    }

                    // The flag columns are saved here, before the editor exists, so they stay
                    // saved even when a later step fails or returns early. AutoList is not among
                    // them; it is changed through BLManager in finally.
                    DbManager.SaveChanges(lcListingDataTable, Main.DatabaseManager.TableNamesEnum.Listing.ToString(), lcStatementCon, lcTransaction, "");

                    #region Show the edit form for this listing
                    var lvProductID = Convert.ToInt64(lcListingDataRow[Main.Helper.TableHelper.Product.ProductIDColName]);
                    // Whether the stored listing has an OriginalPrice decides, further down, which
                    // grid price column feeds the editor: OriginalPrice when this is set,
                    // StartPrice when it stays null. Only the null test is used later, not the
                    // amount itself.
                    double? lvOriginalPrice = null;
                    if (lcListingDataRow[Main.Helper.TableHelper.Listing.OriginalPriceColName] != DBNull.Value)
                    {
                        lvOriginalPrice = Convert.ToDouble(lcListingDataRow[Main.Helper.TableHelper.Listing.OriginalPriceColName]);
                    }

                    // Declared outside the try so that finally can close the editor if it was
                    // built, including when Initialize or a later step throws.
                    CreateListingViewModel lcCreateListingForEditPage = null;
                    try
                    {
                        // The editor is created with this view model as its owner and loaded in
                        // Revise mode for the listing. Every field that the blocks below do not
                        // overwrite keeps the value Initialize gave it, and that is the value
                        // saved or submitted at the end.
                        lcCreateListingForEditPage = new CreateListingViewModel(this);
                        lcCreateListingForEditPage.Initialize(ListingModesEnum.Revise, false, lvListingID);

                        // An eBay item ID starting with "WL-" marks a listing kept only for
                        // scheduling. Such a listing needs a schedule time below and is saved at
                        // the end instead of submitted. A DBNull item ID becomes null through 'as
                        // string', StartsWith then throws, and the outer catch reports it.
                        var lcEBayItemID = drvListing[Main.Helper.TableHelper.Listing.eBayItemIDColName] as string;
                        var lvIsSaveOnlyForSchedulingListing = lcEBayItemID.StartsWith("WL-");

                        #region ProuductEditor
                        #region Reverse shared listing information properties
                        // Title is the one product text field that may not be blank. A DBNull
                        // stops the whole edit with an error message, although finally still runs
                        // and refreshes the row.
                        if (drvListing.Row.Table.Columns.Contains(Main.Helper.TableHelper.Product.TitleColName))
                        {
                            if (drvListing[Main.Helper.TableHelper.Product.TitleColName] == DBNull.Value)
                            {
                                Owner.Message = new ErrorMessageType("Title must be entered.");
                                return;
                            }

                            // The shown columns below all follow one pattern. The value is
                            // assigned to the editor inside its own try, and any exception from
                            // conversion or from the editor's setter is shown as an error and ends
                            // the method. The return still passes through finally, so the row is
                            // accepted and refreshed, and the columns after the failing one are
                            // never applied.
                            try
                            {
                                lcCreateListingForEditPage.ProductEditorViewModelObj.ProductTitle = drvListing[Main.Helper.TableHelper.Product.TitleColName] as string;
                            }
                            catch (Exception exc)
                            {
                                this.Owner.Message = new ErrorMessageType(exc.Message);
                                return;
                            }
                        }

                        // A DBNull subtitle clears the editor's subtitle to an empty string
                        // instead of keeping the loaded one.
                        if (drvListing.Row.Table.Columns.Contains(Main.Helper.TableHelper.Product.SubTitleColName))
                        {
                            try
                            {
                                lcCreateListingForEditPage.ProductEditorViewModelObj.SubTitle = drvListing[Main.Helper.TableHelper.Product.SubTitleColName] != DBNull.Value ? drvListing[Main.Helper.TableHelper.Product.SubTitleColName] as string : string.Empty;
                            }
                            catch (Exception exc)
                            {
                                this.Owner.Message = new ErrorMessageType(exc.Message);
                                return;
                            }
                        }

                        // A missing ad template is passed on as ID 0. What the editor selects for
                        // 0 is left to SelectAdTemplateByID.
                        if (drvListing.Row.Table.Columns.Contains(Main.Helper.TableHelper.Listing.AdTemplateIDColName))
                        {
                            try
                            {
                                var lvAdTemplateID = drvListing[Main.Helper.TableHelper.Listing.AdTemplateIDColName] != DBNull.Value ? Convert.ToInt64(drvListing[Main.Helper.TableHelper.Listing.AdTemplateIDColName]) : 0;
                                lcCreateListingForEditPage.ProductEditorViewModelObj.SelectAdTemplateByID(lvAdTemplateID);
                            }
                            catch (Exception exc)
                            {
                                this.Owner.Message = new ErrorMessageType(exc.Message);
                                return;
                            }
                        }

                        // A DBNull average cost sets the editor's cost to 0 instead of skipping
                        // the column. Convert.ToDecimal throws on text that does not parse, which
                        // the catch turns into a message.
                        if (drvListing.Row.Table.Columns.Contains(Main.Helper.TableHelper.Product.AverageUnitCostColName))
                        {
                            try
                            {
                                var lvAverageUnitCost = drvListing[Main.Helper.TableHelper.Product.AverageUnitCostColName] != DBNull.Value ? Convert.ToDecimal(drvListing[Main.Helper.TableHelper.Product.AverageUnitCostColName]) : 0;
                                lcCreateListingForEditPage.ProductEditorViewModelObj.AverageUnitCost = lvAverageUnitCost;
                            }
                            catch (Exception exc)
                            {
                                this.Owner.Message = new ErrorMessageType(exc.Message);
                                return;
                            }
                        }

                        // A DBNull SKU becomes an empty string. SKU comes from the Listing table's
                        // column name, while the identifier codes below use the Product table's
                        // names.
                        if (drvListing.Row.Table.Columns.Contains(Main.Helper.TableHelper.Listing.SKUColName))
                        {
                            try
                            {
                                lcCreateListingForEditPage.ProductEditorViewModelObj.SKU = drvListing[Main.Helper.TableHelper.Listing.SKUColName] != DBNull.Value ? Convert.ToString(drvListing[Main.Helper.TableHelper.Listing.SKUColName]) : string.Empty;
                            }
                            catch (Exception exc)
                            {
                                this.Owner.Message = new ErrorMessageType(exc.Message);
                                return;
                            }
                        }

                        // Unlike the text fields above, a DBNull UPC leaves the editor's loaded
                        // UPC untouched. A non-null UPC is also written into the item specific of
                        // the same name when the category offers one. The value passed is read
                        // back from the editor's UPC property.
                        if (drvListing.Row.Table.Columns.Contains(Main.Helper.TableHelper.Product.UPCColName))
                        {
                            try
                            {
                                if (drvListing[Main.Helper.TableHelper.Product.UPCColName] != DBNull.Value)
                                {
                                    lcCreateListingForEditPage.ProductEditorViewModelObj.UPC = Convert.ToString(drvListing[Main.Helper.TableHelper.Product.UPCColName]);

                                    var lcItemSpecificsDO = lcCreateListingForEditPage.ItemSpecificsViewModelObj.FindItemSpecificsDataObjectByName(Main.Helper.TableHelper.Product.UPCColName);
                                    if (lcItemSpecificsDO != null)
                                    {
                                        // The null second argument is passed unchanged to every
                                        // SetValuesUsedForItemSpecific call in this method; only
                                        // the third argument carries the new value.
                                        lcCreateListingForEditPage.ItemSpecificsViewModelObj.SetValuesUsedForItemSpecific(lcItemSpecificsDO, null, lcCreateListingForEditPage.ProductEditorViewModelObj.UPC);
                                    }
                                }
                            }
                            catch (Exception exc)
                            {
                                Owner.Message = new ErrorMessageType(exc.Message);
                                return;
                            }
                        }

                        // ISBN follows the UPC pattern. It is skipped on DBNull; otherwise it is
                        // copied to the editor and written into the item specific named after the
                        // ISBN column.
                        if (drvListing.Row.Table.Columns.Contains(Main.Helper.TableHelper.Product.ISBNColName))
                        {
                            try
                            {
                                if (drvListing[Main.Helper.TableHelper.Product.ISBNColName] != DBNull.Value)
                                {
                                    lcCreateListingForEditPage.ProductEditorViewModelObj.ISBN = Convert.ToString(drvListing[Main.Helper.TableHelper.Product.ISBNColName]);

                                    var lcItemSpecificsDO =
                                        lcCreateListingForEditPage.ItemSpecificsViewModelObj.FindItemSpecificsDataObjectByName(
                                            Main.Helper.TableHelper.Product.ISBNColName);
                                    if (lcItemSpecificsDO != null)
                                    {
                                        lcCreateListingForEditPage.ItemSpecificsViewModelObj.SetValuesUsedForItemSpecific(lcItemSpecificsDO, null, lcCreateListingForEditPage.ProductEditorViewModelObj.ISBN);
                                    }
                                }
                            }
                            catch (Exception exc)
                            {
                                Owner.Message = new ErrorMessageType(exc.Message);
                                return;
                            }
                        }

                        // ISBN_13 is written into the item specific looked up under the ISBN
                        // column name, the same one used just above. When both columns are shown
                        // and non-null, this block runs second, so that item specific ends up
                        // holding the ISBN_13 value.
                        if (drvListing.Row.Table.Columns.Contains(Main.Helper.TableHelper.Product.ISBN_13ColName))
                        {
                            try
                            {
                                if (drvListing[Main.Helper.TableHelper.Product.ISBN_13ColName] != DBNull.Value)
                                {
                                    lcCreateListingForEditPage.ProductEditorViewModelObj.ISBN_13 = Convert.ToString(drvListing[Main.Helper.TableHelper.Product.ISBN_13ColName]);

                                    var lcItemSpecificsDO =
                                        lcCreateListingForEditPage.ItemSpecificsViewModelObj.FindItemSpecificsDataObjectByName(
                                            Main.Helper.TableHelper.Product.ISBNColName);
                                    if (lcItemSpecificsDO != null)
                                    {
                                        lcCreateListingForEditPage.ItemSpecificsViewModelObj.SetValuesUsedForItemSpecific(lcItemSpecificsDO, null, lcCreateListingForEditPage.ProductEditorViewModelObj.ISBN_13);
                                    }
                                }
                            }
                            catch (Exception exc)
                            {
                                Owner.Message = new ErrorMessageType(exc.Message);
                                return;
                            }
                        }

                        // EAN, and Brand and MPN below, repeat the identifier pattern. Only a
                        // non-null grid value is applied, and each one is also written into the
                        // category's item specific of the same name if that exists.
                        if (drvListing.Row.Table.Columns.Contains(Main.Helper.TableHelper.Product.EANColName))
                        {
                            try
                            {
                                if (drvListing[Main.Helper.TableHelper.Product.EANColName] != DBNull.Value)
                                {
                                    lcCreateListingForEditPage.ProductEditorViewModelObj.EAN = Convert.ToString(drvListing[Main.Helper.TableHelper.Product.EANColName]);

                                    var lcItemSpecificsDO =
                                        lcCreateListingForEditPage.ItemSpecificsViewModelObj.FindItemSpecificsDataObjectByName(
                                            Main.Helper.TableHelper.Product.EANColName);
                                    if (lcItemSpecificsDO != null)
                                    {
                                        lcCreateListingForEditPage.ItemSpecificsViewModelObj.SetValuesUsedForItemSpecific(lcItemSpecificsDO, null, lcCreateListingForEditPage.ProductEditorViewModelObj.EAN);
                                    }
                                }
                            }
                            catch (Exception exc)
                            {
                                Owner.Message = new ErrorMessageType(exc.Message);
                                return;
                            }
                        }

                        // Brand goes through the same item specific step. A DBNull brand keeps
                        // whatever brand the editor loaded, so a brand cannot be cleared from this
                        // grid.
                        if (drvListing.Row.Table.Columns.Contains(Main.Helper.TableHelper.Product.BrandColName))
                        {
                            try
                            {
                                if (drvListing[Main.Helper.TableHelper.Product.BrandColName] != DBNull.Value)
                                {
                                    lcCreateListingForEditPage.ProductEditorViewModelObj.Brand = Convert.ToString(drvListing[Main.Helper.TableHelper.Product.BrandColName]);

                                    var lcItemSpecificsDO =
                                        lcCreateListingForEditPage.ItemSpecificsViewModelObj.FindItemSpecificsDataObjectByName(
                                            Main.Helper.TableHelper.Product.BrandColName);
                                    if (lcItemSpecificsDO != null)
                                    {
                                        lcCreateListingForEditPage.ItemSpecificsViewModelObj.SetValuesUsedForItemSpecific(lcItemSpecificsDO, null, lcCreateListingForEditPage.ProductEditorViewModelObj.Brand);
                                    }
                                }
                            }
                            catch (Exception exc)
                            {
                                Owner.Message = new ErrorMessageType(exc.Message);
                                return;
                            }
                        }

                        // MPN is the last identifier with an item specific step. The custom field
                        // values that follow are handled without any column check.
                        if (drvListing.Row.Table.Columns.Contains(Main.Helper.TableHelper.Product.MPNColName))
                        {
                            try
                            {
                                if (drvListing[Main.Helper.TableHelper.Product.MPNColName] != DBNull.Value)
                                {
                                    lcCreateListingForEditPage.ProductEditorViewModelObj.MPN = Convert.ToString(drvListing[Main.Helper.TableHelper.Product.MPNColName]);

                                    var lcItemSpecificsDO =
                                        lcCreateListingForEditPage.ItemSpecificsViewModelObj.FindItemSpecificsDataObjectByName(
                                            Main.Helper.TableHelper.Product.MPNColName);
                                    if (lcItemSpecificsDO != null)
                                    {
                                        lcCreateListingForEditPage.ItemSpecificsViewModelObj.SetValuesUsedForItemSpecific(lcItemSpecificsDO, null, lcCreateListingForEditPage.ProductEditorViewModelObj.MPN);
                                    }
                                }
                            }
                            catch (Exception exc)
                            {
                                Owner.Message = new ErrorMessageType(exc.Message);
                                return;
                            }
                        }

                        // Custom field values are not gated by a column check.
                        // ExtractCustomFieldValuesAsString receives the grid row, the stored row
                        // and the shared connection, and its string is handed to the editor's
                        // custom field editor unchanged. An exception here has no local catch and
                        // is reported by the outer catch.
                        var lvCustomFieldValueString = ExtractCustomFieldValuesAsString(drvListing, lcListingDataRow, lcStatementCon, lcTransaction);
                        lcCreateListingForEditPage.ProductEditorViewModelObj.CustomFieldValuesEditorViewModelObj.SetCustomFieldValuesAsString(lvCustomFieldValueString);

                        // Condition description, like the subtitle, is cleared to an empty string
                        // on DBNull.
                        if (drvListing.Row.Table.Columns.Contains(Main.Helper.TableHelper.Listing.ConditionDescriptionColName))
                        {
                            try
                            {
                                lcCreateListingForEditPage.ProductEditorViewModelObj.ConditionDescription = drvListing[Main.Helper.TableHelper.Listing.ConditionDescriptionColName] != DBNull.Value ? Convert.ToString(drvListing[Main.Helper.TableHelper.Listing.ConditionDescriptionColName]) : string.Empty;
                            }
                            catch (Exception exc)
                            {
                                Owner.Message = new ErrorMessageType(exc.Message);
                                return;
                            }
                        }

                        // The consignor is selected by ID, with 0 passed for a DBNull cell.
                        if (drvListing.Row.Table.Columns.Contains(Main.Helper.TableHelper.Listing.ConsignorIDColName))
                        {
                            try
                            {
                                lcCreateListingForEditPage.ProductEditorViewModelObj.SelectConsignorByID(drvListing[Main.Helper.TableHelper.Listing.ConsignorIDColName] != DBNull.Value ? Convert.ToInt64(drvListing[Main.Helper.TableHelper.Listing.ConsignorIDColName]) : 0);
                            }
                            catch (Exception exc)
                            {
                                Owner.Message = new ErrorMessageType(exc.Message);
                                return;
                            }
                        }

                        // The consignor policy is selected after the consignor, also by ID, with 0
                        // for DBNull.
                        if (drvListing.Row.Table.Columns.Contains(Main.Helper.TableHelper.Listing.ConsignorPolicyIDColName))
                        {
                            try
                            {
                                lcCreateListingForEditPage.ProductEditorViewModelObj.SelectConsignorPolicyByID(drvListing[Main.Helper.TableHelper.Listing.ConsignorPolicyIDColName] != DBNull.Value ? Convert.ToInt64(drvListing[Main.Helper.TableHelper.Listing.ConsignorPolicyIDColName]) : 0);
                            }
                            catch (Exception exc)
                            {
                                Owner.Message = new ErrorMessageType(exc.Message);
                                return;
                            }
                        }

                        // A DBNull IsObsolete counts as false.
                        if (drvListing.Row.Table.Columns.Contains(Main.Helper.TableHelper.Listing.IsObsoleteColName))
                        {
                            try
                            {
                                lcCreateListingForEditPage.ProductEditorViewModelObj.IsObsolete = drvListing[Main.Helper.TableHelper.Listing.IsObsoleteColName] != DBNull.Value ? Convert.ToBoolean(drvListing[Main.Helper.TableHelper.Listing.IsObsoleteColName]) : false;
                            }
                            catch (Exception exc)
                            {
                                Owner.Message = new ErrorMessageType(exc.Message);
                                return;
                            }
                        }

                        // A DBNull lot size becomes 0. Convert.ToInt32 throws on values outside
                        // the Int32 range, which the catch reports.
                        if (drvListing.Row.Table.Columns.Contains(Main.Helper.TableHelper.Listing.LotSizeColName))
                        {
                            try
                            {
                                lcCreateListingForEditPage.ProductEditorViewModelObj.LotSize = drvListing[Main.Helper.TableHelper.Listing.LotSizeColName] != DBNull.Value ? Convert.ToInt32(drvListing[Main.Helper.TableHelper.Listing.LotSizeColName]) : 0;
                            }
                            catch (Exception exc)
                            {
                                Owner.Message = new ErrorMessageType(exc.Message);
                                return;
                            }
                        }

                        // Measurement system is required when its column is shown. A DBNull ends
                        // the edit with an error before any package dimension or weight below is
                        // applied.
                        if (drvListing.Row.Table.Columns.Contains(Main.Helper.TableHelper.Listing.MeasurementSystemColName))
                        {
                            if (drvListing[Main.Helper.TableHelper.Listing.MeasurementSystemColName] == DBNull.Value)
                            {
                                Owner.Message = new ErrorMessageType("Measurement system must be specified");
                                return;
                            }
                            try
                            {
                                lcCreateListingForEditPage.ProductEditorViewModelObj.SelectedMeasurementSystem = Convert.ToString(drvListing[Main.Helper.TableHelper.Listing.MeasurementSystemColName]);
                            }
                            catch (Exception exc)
                            {
                                Owner.Message = new ErrorMessageType(exc.Message);
                                return;
                            }
                        }

                        // Package height, length, width and the two weights accept null. A DBNull
                        // clears the editor value to null instead of putting in 0, unlike lot size
                        // and quantity.
                        if (drvListing.Row.Table.Columns.Contains(Main.Helper.TableHelper.Listing.HeightColName))
                        {
                            try
                            {
                                if (drvListing[Main.Helper.TableHelper.Listing.HeightColName] != DBNull.Value)
                                {
                                    lcCreateListingForEditPage.ProductEditorViewModelObj.PackageHeight = Convert.ToDecimal(drvListing["Height"]);
                                }
                                else
                                {
                                    lcCreateListingForEditPage.ProductEditorViewModelObj.PackageHeight = null;
                                }
                            }
                            catch (Exception exc)
                            {
                                Owner.Message = new ErrorMessageType(exc.Message);
                                return;
                            }
                        }

                        // Length follows the height rule: a decimal when present, null when the
                        // grid cell is DBNull.
                        if (drvListing.Row.Table.Columns.Contains(Main.Helper.TableHelper.Listing.LengthColName))
                        {
                            try
                            {
                                if (drvListing[Main.Helper.TableHelper.Listing.LengthColName] != DBNull.Value)
                                {
                                    lcCreateListingForEditPage.ProductEditorViewModelObj.PackageLength = Convert.ToDecimal(drvListing[Main.Helper.TableHelper.Listing.LengthColName]);
                                }
                                else
                                {
                                    lcCreateListingForEditPage.ProductEditorViewModelObj.PackageLength = null;
                                }
                            }
                            catch (Exception exc)
                            {
                                Owner.Message = new ErrorMessageType(exc.Message);
                                return;
                            }
                        }

                        // Width follows the same rule. Each dimension is applied on its own, so a
                        // grid showing only one of them changes only that one.
                        if (drvListing.Row.Table.Columns.Contains(Main.Helper.TableHelper.Listing.WidthColName))
                        {
                            try
                            {
                                if (drvListing[Main.Helper.TableHelper.Listing.WidthColName] != DBNull.Value)
                                {
                                    lcCreateListingForEditPage.ProductEditorViewModelObj.PackageWidth = Convert.ToDecimal(drvListing[Main.Helper.TableHelper.Listing.WidthColName]);
                                }
                                else
                                {
                                    lcCreateListingForEditPage.ProductEditorViewModelObj.PackageWidth = null;
                                }
                            }
                            catch (Exception exc)
                            {
                                Owner.Message = new ErrorMessageType(exc.Message);
                                return;
                            }
                        }

                        // WeightMajor and WeightMinor are applied separately, so a grid showing
                        // only one of them changes only that part of the weight.
                        if (drvListing.Row.Table.Columns.Contains(Main.Helper.TableHelper.Listing.WeightMajorColName))
                        {
                            try
                            {
                                if (drvListing[Main.Helper.TableHelper.Listing.WeightMajorColName] != DBNull.Value)
                                {
                                    lcCreateListingForEditPage.ProductEditorViewModelObj.WeightMajor = Convert.ToDecimal(drvListing[Main.Helper.TableHelper.Listing.WeightMajorColName]);
                                }
                                else
                                {
                                    lcCreateListingForEditPage.ProductEditorViewModelObj.WeightMajor = null;
                                }
                            }
                            catch (Exception exc)
                            {
                                Owner.Message = new ErrorMessageType(exc.Message);
                                return;
                            }
                        }

                        if (drvListing.Row.Table.Columns.Contains(Main.Helper.TableHelper.Listing.WeightMinorColName))
                        {
                            try
                            {
                                if (drvListing[Main.Helper.TableHelper.Listing.WeightMinorColName] != DBNull.Value)
                                {
                                    lcCreateListingForEditPage.ProductEditorViewModelObj.WeightMinor = Convert.ToDecimal(drvListing[Main.Helper.TableHelper.Listing.WeightMinorColName]);
                                }
                                else
                                {
                                    lcCreateListingForEditPage.ProductEditorViewModelObj.WeightMinor = null;
                                }
                            }
                            catch (Exception exc)
                            {
                                Owner.Message = new ErrorMessageType(exc.Message);
                                return;
                            }
                        }

                        // The storage bin text becomes empty on DBNull. This is separate from the
                        // storage location ID, which is applied in the pricing section further
                        // down.
                        if (drvListing.Row.Table.Columns.Contains(Main.Helper.TableHelper.Listing.StorageLocationBINColName))
                        {
                            try
                            {
                                lcCreateListingForEditPage.ProductEditorViewModelObj.StorageLocationBin = drvListing[Main.Helper.TableHelper.Listing.StorageLocationBINColName] != DBNull.Value ? Convert.ToString(drvListing[Main.Helper.TableHelper.Listing.StorageLocationBINColName]) : string.Empty;
                            }
                            catch (Exception exc)
                            {
                                Owner.Message = new ErrorMessageType(exc.Message);
                                return;
                            }
                        }

                        // TrackInventory counts DBNull as false. It is set on the product editor,
                        // apart from the inventory tracking method flag in the pricing section.
                        if (drvListing.Row.Table.Columns.Contains(Main.Helper.TableHelper.Product.TrackInventoryColName))
                        {
                            try
                            {
                                lcCreateListingForEditPage.ProductEditorViewModelObj.TrackInventory = drvListing[Main.Helper.TableHelper.Product.TrackInventoryColName] != DBNull.Value ? Convert.ToBoolean(drvListing[Main.Helper.TableHelper.Product.TrackInventoryColName]) : false;
                            }
                            catch (Exception exc)
                            {
                                Owner.Message = new ErrorMessageType(exc.Message);
                                return;
                            }
                        }

                        // ASIN, Mfg and AmznTitle are plain text fields that become empty strings
                        // on DBNull.
                        if (drvListing.Row.Table.Columns.Contains(Main.Helper.TableHelper.Product.ASINColName))
                        {
                            try
                            {
                                lcCreateListingForEditPage.ProductEditorViewModelObj.ASIN = drvListing["ASIN"] != DBNull.Value ? Convert.ToString(drvListing["ASIN"]) : string.Empty;
                            }
                            catch (Exception exc)
                            {
                                Owner.Message = new ErrorMessageType(exc.Message);
                                return;
                            }
                        }

                        if (drvListing.Row.Table.Columns.Contains(Main.Helper.TableHelper.Product.MfgColName))
                        {
                            try
                            {
                                lcCreateListingForEditPage.ProductEditorViewModelObj.Mfg = drvListing["Mfg"] != DBNull.Value ? Convert.ToString(drvListing["Mfg"]) : string.Empty;
                            }
                            catch (Exception exc)
                            {
                                Owner.Message = new ErrorMessageType(exc.Message);
                                return;
                            }
                        }

                        if (drvListing.Row.Table.Columns.Contains(Main.Helper.TableHelper.Product.AmznTitleColName))
                        {
                            try
                            {
                                lcCreateListingForEditPage.ProductEditorViewModelObj.AmznTitle = drvListing[Main.Helper.TableHelper.Product.AmznTitleColName] != DBNull.Value ? Convert.ToString(drvListing[Main.Helper.TableHelper.Product.AmznTitleColName]) : string.Empty;
                            }
                            catch (Exception exc)
                            {
                                Owner.Message = new ErrorMessageType(exc.Message);
                                return;
                            }
                        }

                        // The five bullet columns are independent. Each shown column overwrites
                        // only its own editor field, and a DBNull one is cleared to an empty
                        // string.
                        if (drvListing.Row.Table.Columns.Contains(Main.Helper.TableHelper.Product.Bullet1ColName))
                        {
                            try
                            {
                                lcCreateListingForEditPage.ProductEditorViewModelObj.Bullet1 = drvListing[Main.Helper.TableHelper.Product.Bullet1ColName] != DBNull.Value ? Convert.ToString(drvListing[Main.Helper.TableHelper.Product.Bullet1ColName]) : string.Empty;
                            }
                            catch (Exception exc)
                            {
                                Owner.Message = new ErrorMessageType(exc.Message);
                                return;
                            }
                        }

                        if (drvListing.Row.Table.Columns.Contains(Main.Helper.TableHelper.Product.Bullet2ColName))
                        {
                            try
                            {
                                lcCreateListingForEditPage.ProductEditorViewModelObj.Bullet2 = drvListing[Main.Helper.TableHelper.Product.Bullet2ColName] != DBNull.Value ? Convert.ToString(drvListing[Main.Helper.TableHelper.Product.Bullet2ColName]) : string.Empty;
                            }
                            catch (Exception exc)
                            {
                                Owner.Message = new ErrorMessageType(exc.Message);
                                return;
                            }
                        }

                        if (drvListing.Row.Table.Columns.Contains(Main.Helper.TableHelper.Product.Bullet3ColName))
                        {
                            try
                            {
                                lcCreateListingForEditPage.ProductEditorViewModelObj.Bullet3 = drvListing[Main.Helper.TableHelper.Product.Bullet3ColName] != DBNull.Value ? Convert.ToString(drvListing[Main.Helper.TableHelper.Product.Bullet3ColName]) : string.Empty;
                            }
                            catch (Exception exc)
                            {
                                Owner.Message = new ErrorMessageType(exc.Message);
                                return;
                            }
                        }

                        if (drvListing.Row.Table.Columns.Contains(Main.Helper.TableHelper.Product.Bullet4ColName))
                        {
                            try
                            {
                                lcCreateListingForEditPage.ProductEditorViewModelObj.Bullet4 = drvListing[Main.Helper.TableHelper.Product.Bullet4ColName] != DBNull.Value ? Convert.ToString(drvListing[Main.Helper.TableHelper.Product.Bullet4ColName]) : string.Empty;
                            }
                            catch (Exception exc)
                            {
                                Owner.Message = new ErrorMessageType(exc.Message);
                                return;
                            }
                        }

                        if (drvListing.Row.Table.Columns.Contains(Main.Helper.TableHelper.Product.Bullet5ColName))
                        {
                            try
                            {
                                lcCreateListingForEditPage.ProductEditorViewModelObj.Bullet5 = drvListing[Main.Helper.TableHelper.Product.Bullet5ColName] != DBNull.Value ? Convert.ToString(drvListing[Main.Helper.TableHelper.Product.Bullet5ColName]) : string.Empty;
                            }
                            catch (Exception exc)
                            {
                                Owner.Message = new ErrorMessageType(exc.Message);
                                return;
                            }
                        }

                        // Platinum1 to Platinum5 use the same per-column rule as the bullets.
                        if (drvListing.Row.Table.Columns.Contains(Main.Helper.TableHelper.Product.Platinum1ColName))
                        {
                            try
                            {
                                lcCreateListingForEditPage.ProductEditorViewModelObj.Platinum1 = drvListing[Main.Helper.TableHelper.Product.Platinum1ColName] != DBNull.Value ? Convert.ToString(drvListing[Main.Helper.TableHelper.Product.Platinum1ColName]) : string.Empty;
                            }
                            catch (Exception exc)
                            {
                                Owner.Message = new ErrorMessageType(exc.Message);
                                return;
                            }
                        }

                        if (drvListing.Row.Table.Columns.Contains(Main.Helper.TableHelper.Product.Platinum2ColName))
                        {
                            try
                            {
                                lcCreateListingForEditPage.ProductEditorViewModelObj.Platinum2 = drvListing[Main.Helper.TableHelper.Product.Platinum2ColName] != DBNull.Value ? Convert.ToString(drvListing[Main.Helper.TableHelper.Product.Platinum2ColName]) : string.Empty;
                            }
                            catch (Exception exc)
                            {
                                Owner.Message = new ErrorMessageType(exc.Message);
                                return;
                            }
                        }

                        if (drvListing.Row.Table.Columns.Contains(Main.Helper.TableHelper.Product.Platinum3ColName))
                        {
                            try
                            {
                                lcCreateListingForEditPage.ProductEditorViewModelObj.Platinum3 = drvListing[Main.Helper.TableHelper.Product.Platinum3ColName] != DBNull.Value ? Convert.ToString(drvListing[Main.Helper.TableHelper.Product.Platinum3ColName]) : string.Empty;
                            }
                            catch (Exception exc)
                            {
                                Owner.Message = new ErrorMessageType(exc.Message);
                                return;
                            }
                        }

                        if (drvListing.Row.Table.Columns.Contains(Main.Helper.TableHelper.Product.Platinum4ColName))
                        {
                            try
                            {
                                lcCreateListingForEditPage.ProductEditorViewModelObj.Platinum4 = drvListing[Main.Helper.TableHelper.Product.Platinum4ColName] != DBNull.Value ? Convert.ToString(drvListing[Main.Helper.TableHelper.Product.Platinum4ColName]) : string.Empty;
                            }
                            catch (Exception exc)
                            {
                                Owner.Message = new ErrorMessageType(exc.Message);
                                return;
                            }
                        }

                        if (drvListing.Row.Table.Columns.Contains(Main.Helper.TableHelper.Product.Platinum5ColName))
                        {
                            try
                            {
                                lcCreateListingForEditPage.ProductEditorViewModelObj.Platinum5 = drvListing[Main.Helper.TableHelper.Product.Platinum5ColName] != DBNull.Value ? Convert.ToString(drvListing[Main.Helper.TableHelper.Product.Platinum5ColName]) : string.Empty;
                            }
                            catch (Exception exc)
                            {
                                Owner.Message = new ErrorMessageType(exc.Message);
                                return;
                            }
                        }

                        // Keyword1 to Keyword5, and GenericKeywords after them, each set one
                        // editor text field, which is empty when the cell is DBNull.
                        if (drvListing.Row.Table.Columns.Contains(Main.Helper.TableHelper.Product.Keyword1ColName))
                        {
                            try
                            {
                                lcCreateListingForEditPage.ProductEditorViewModelObj.Keyword1 = drvListing[Main.Helper.TableHelper.Product.Keyword1ColName] != DBNull.Value ? Convert.ToString(drvListing[Main.Helper.TableHelper.Product.Keyword1ColName]) : string.Empty;
                            }
                            catch (Exception exc)
                            {
                                Owner.Message = new ErrorMessageType(exc.Message);
                                return;
                            }
                        }

                        if (drvListing.Row.Table.Columns.Contains(Main.Helper.TableHelper.Product.Keyword2ColName))
                        {
                            try
                            {
                                lcCreateListingForEditPage.ProductEditorViewModelObj.Keyword2 = drvListing[Main.Helper.TableHelper.Product.Keyword2ColName] != DBNull.Value ? Convert.ToString(drvListing[Main.Helper.TableHelper.Product.Keyword2ColName]) : string.Empty;
                            }
                            catch (Exception exc)
                            {
                                Owner.Message = new ErrorMessageType(exc.Message);
                                return;
                            }
                        }

                        if (drvListing.Row.Table.Columns.Contains(Main.Helper.TableHelper.Product.Keyword3ColName))
                        {
                            try
                            {
                                lcCreateListingForEditPage.ProductEditorViewModelObj.Keyword3 = drvListing[Main.Helper.TableHelper.Product.Keyword3ColName] != DBNull.Value ? Convert.ToString(drvListing[Main.Helper.TableHelper.Product.Keyword3ColName]) : string.Empty;
                            }
                            catch (Exception exc)
                            {
                                Owner.Message = new ErrorMessageType(exc.Message);
                                return;
                            }
                        }

                        if (drvListing.Row.Table.Columns.Contains(Main.Helper.TableHelper.Product.Keyword4ColName))
                        {
                            try
                            {
                                lcCreateListingForEditPage.ProductEditorViewModelObj.Keyword4 = drvListing[Main.Helper.TableHelper.Product.Keyword4ColName] != DBNull.Value ? Convert.ToString(drvListing[Main.Helper.TableHelper.Product.Keyword4ColName]) : string.Empty;
                            }
                            catch (Exception exc)
                            {
                                Owner.Message = new ErrorMessageType(exc.Message);
                                return;
                            }
                        }

                        if (drvListing.Row.Table.Columns.Contains(Main.Helper.TableHelper.Product.Keyword5ColName))
                        {
                            try
                            {
                                lcCreateListingForEditPage.ProductEditorViewModelObj.Keyword5 = drvListing[Main.Helper.TableHelper.Product.Keyword5ColName] != DBNull.Value ? Convert.ToString(drvListing[Main.Helper.TableHelper.Product.Keyword5ColName]) : string.Empty;
                            }
                            catch (Exception exc)
                            {
                                Owner.Message = new ErrorMessageType(exc.Message);
                                return;
                            }
                        }

                        if (drvListing.Row.Table.Columns.Contains(Main.Helper.TableHelper.Product.GenericKeywordsColName))
                        {
                            try
                            {
                                lcCreateListingForEditPage.ProductEditorViewModelObj.GenericKeywords = drvListing[Main.Helper.TableHelper.Product.GenericKeywordsColName] != DBNull.Value ? Convert.ToString(drvListing[Main.Helper.TableHelper.Product.GenericKeywordsColName]) : string.Empty;
                            }
                            catch (Exception exc)
                            {
                                Owner.Message = new ErrorMessageType(exc.Message);
                                return;
                            }
                        }

                        // Pictures are merged slot by slot into the editor's current list. Only
                        // shown PictureLoc columns replace a slot, so a grid showing PictureLoc1
                        // to PictureLoc3 leaves the other slots as loaded. The list is indexed at
                        // the slot of every shown column, so it must hold that many entries; a
                        // shorter list throws outside the inner try, and the outer catch reports
                        // it.
                        var lvPictures = lcCreateListingForEditPage.ProductEditorViewModelObj.ProductPicturesViewModelObj.PictureSource.AsList();
                        var lvIsDifferent = false;
                        // The 12 slots map to PictureLoc1 through PictureLoc12: index 0 reads
                        // PictureLoc1 and index 11 reads PictureLoc12.
                        for (int picIndex = 0; picIndex < 12; picIndex++)
                        {
                            var columnName = "PictureLoc" + (picIndex + 1);
                            if (drvListing.Row.Table.Columns.Contains(columnName))
                            {
                                // A DBNull cell counts as an empty slot.
                                var lvPicContent = string.Empty;
                                if (drvListing[columnName] != DBNull.Value)
                                {
                                    lvPicContent = Convert.ToString(drvListing[columnName]);
                                }

                                // A null slot is set to empty first, so that Equals can be called
                                // on it and an empty cell matches an empty slot. For example, a
                                // null slot against a DBNull cell compares "" with "" and is not
                                // counted as a change.
                                if (lvPictures[picIndex] == null) lvPictures[picIndex] = string.Empty;
                                if (!lvPictures[picIndex].Equals(lvPicContent))
                                {
                                    try
                                    {
                                        lvPictures[picIndex] = lvPicContent;
                                        lvIsDifferent = true;
                                    }
                                    catch (Exception exc)
                                    {
                                        Owner.Message = new ErrorMessageType(exc.Message);
                                        return;
                                    }
                                }
                            }
                        }
                        // Pictures are rebuilt only when at least one slot differed. In that case
                        // every picture is removed and the whole merged list is passed to
                        // AddImages, so a grid row with unchanged pictures leaves the editor's
                        // picture set untouched.
                        if (lvIsDifferent)
                        {
                            lcCreateListingForEditPage.ProductEditorViewModelObj.ProductPicturesViewModelObj.RemoveAllPictures();
                            lcCreateListingForEditPage.ProductEditorViewModelObj.ProductPicturesViewModelObj.AddImages(lvPictures.ToArray(), false);
                        }
                        #endregion
                        #endregion

                        #region SelectSiteAndSellerAccount
                        // Set only when this method changes the editor's site. It triggers the
                        // wait that follows the store categories.
                        var lvIsSetSite = false;
                        // The seller account is set before the site, and a DBNull account is
                        // passed as an empty string.
                        if (drvListing.Row.Table.Columns.Contains(Main.Helper.TableHelper.Listing.eBayUserIDColName))
                        {
                            try
                            {
                                lcCreateListingForEditPage.SelectSiteAndSellerAccountViewModelObj.SetSellerAccount(drvListing[Main.Helper.TableHelper.Listing.eBayUserIDColName] != DBNull.Value ? Convert.ToString(drvListing[Main.Helper.TableHelper.Listing.eBayUserIDColName]) : string.Empty);
                            }
                            catch (Exception exc)
                            {
                                this.Owner.Message = new ErrorMessageType(exc.Message);
                                return;
                            }
                        }

                        // The site is changed only when it differs from the editor's current
                        // SelectedSite, compared as text. A DBNull site means US. For example,
                        // with the editor on US, a grid value of US calls nothing, while UK calls
                        // SetSite and sets lvIsSetSite.
                        if (drvListing.Row.Table.Columns.Contains(Main.Helper.TableHelper.Listing.SiteColName))
                        {
                            try
                            {
                                if (drvListing[Main.Helper.TableHelper.Listing.SiteColName] != DBNull.Value)
                                {
                                    var lvTmpCountryCodeStr = Convert.ToString(drvListing[Main.Helper.TableHelper.Listing.SiteColName]);
                                    if (lcCreateListingForEditPage.SelectSiteAndSellerAccountViewModelObj.SelectedSite.ToString() != lvTmpCountryCodeStr)
                                    {
                                        lcCreateListingForEditPage.SelectSiteAndSellerAccountViewModelObj.SetSite(Convert.ToString(drvListing[Main.Helper.TableHelper.Listing.SiteColName]));
                                        lvIsSetSite = true;
                                    }
                                }
                                else
                                {
                                    if (lcCreateListingForEditPage.SelectSiteAndSellerAccountViewModelObj.SelectedSite != SiteCodeType.US)
                                    {
                                        lcCreateListingForEditPage.SelectSiteAndSellerAccountViewModelObj.SetSite(SiteCodeType.US.ToString());
                                        lvIsSetSite = true;
                                    }
                                }
                            }
                            catch (Exception exc)
                            {
                                this.Owner.Message = new ErrorMessageType(exc.Message);
                                return;
                            }
                        }

                        // Both store categories are set by ID, 0 for DBNull, before the wait that
                        // follows a site change.
                        if (drvListing.Row.Table.Columns.Contains(Main.Helper.TableHelper.Listing.Storefront_StoreCategoryIDColName))
                        {
                            try
                            {
                                lcCreateListingForEditPage.SelectCategoryViewModelObj.SetStoreCategory1ByID(drvListing[Main.Helper.TableHelper.Listing.Storefront_StoreCategoryIDColName] != DBNull.Value ? Convert.ToInt64(drvListing[Main.Helper.TableHelper.Listing.Storefront_StoreCategoryIDColName]) : 0);
                            }
                            catch (Exception exc)
                            {
                                Owner.Message = new ErrorMessageType(exc.Message);
                                return;
                            }
                        }

                        if (drvListing.Row.Table.Columns.Contains(Main.Helper.TableHelper.Listing.Storefront_StoreCategory2IDColName))
                        {
                            try
                            {
                                lcCreateListingForEditPage.SelectCategoryViewModelObj.SetStoreCategory2ByID(drvListing[Main.Helper.TableHelper.Listing.Storefront_StoreCategory2IDColName] != DBNull.Value ? Convert.ToInt64(drvListing[Main.Helper.TableHelper.Listing.Storefront_StoreCategory2IDColName]) : 0);
                            }
                            catch (Exception exc)
                            {
                                Owner.Message = new ErrorMessageType(exc.Message);
                                return;
                            }
                        }

                        // After a site change the editor is polled until
                        // IsSetSiteAndCategoryCompleted returns true. Between checks the thread
                        // yields, UI events are pumped through UtilsType.DoEvents, and it sleeps
                        // 100 ms. There is no time limit, so the loop ends only when the check
                        // succeeds. Theme, condition and pricing are applied after this.
                        if (lvIsSetSite)
                        {
                            while (!lcCreateListingForEditPage.IsSetSiteAndCategoryCompleted())
                            {
                                Thread.Yield();
                                UtilsType.DoEvents();
                                Thread.Sleep(100);
                            }
                        }
                        #endregion

                        #region SelectCategorySpecificListingProperties
                        // The theme column holds a site and a theme ID joined by a colon. The site
                        // part must equal the grid's Site value, or the edit stops with an error;
                        // for example, "US:25" with Site "US" selects theme "25". Only the first
                        // two parts are used. The Site column is read here even if not shown, and
                        // a value without a colon makes lvStrArr[1] throw; both errors go to the
                        // catch.
                        if (drvListing.Row.Table.Columns.Contains(Main.Helper.TableHelper.Listing.SiteIDAndListingDesignerThemeIDColName))
                        {
                            try
                            {
                                if (drvListing[Main.Helper.TableHelper.Listing.SiteIDAndListingDesignerThemeIDColName] != DBNull.Value)
                                {
                                    var lvSiteAndThemeStr = drvListing[Main.Helper.TableHelper.Listing.SiteIDAndListingDesignerThemeIDColName] as string;
                                    var lvStrArr = lvSiteAndThemeStr.Split(":".ToCharArray());
                                    var lvSiteInThemeStr = lvStrArr[0];
                                    var lvSiteStr = Convert.ToString(drvListing[Main.Helper.TableHelper.Listing.SiteColName]);
                                    if (!lvSiteStr.Equals(lvSiteInThemeStr))
                                    {
                                        this.Owner.Message = new ErrorMessageType("Selected Theme is for site: " + lvSiteInThemeStr + " but the actual site is: " + lvSiteStr);
                                        return;
                                    }

                                    lcCreateListingForEditPage.SelectCategorySpecificListingPropertiesViewModelObj.SetThemeByID(lvStrArr[1]);
                                }
                                else
                                {
                                    // A DBNull theme clears the theme by passing an empty ID.
                                    lcCreateListingForEditPage.SelectCategorySpecificListingPropertiesViewModelObj.SetThemeByID(String.Empty);
                                }
                            }
                            catch (Exception exc)
                            {
                                this.Owner.Message = new ErrorMessageType(exc.Message);
                                return;
                            }
                        }

                        // The hit counter is passed as text, empty on DBNull.
                        if (drvListing.Row.Table.Columns.Contains(Main.Helper.TableHelper.Listing.HitCounterColName))
                        {
                            try
                            {
                                lcCreateListingForEditPage.SelectCategorySpecificListingPropertiesViewModelObj.SetVisitorCounter(drvListing[Main.Helper.TableHelper.Listing.HitCounterColName] != DBNull.Value ? Convert.ToString(drvListing[Main.Helper.TableHelper.Listing.HitCounterColName]) : string.Empty);
                            }
                            catch (Exception exc)
                            {
                                Owner.Message = new ErrorMessageType(exc.Message);
                                return;
                            }
                        }

                        // The condition is selected by its ID as text, empty on DBNull, after any
                        // site wait above.
                        if (drvListing.Row.Table.Columns.Contains(Main.Helper.TableHelper.Listing.ConditionIDColName))
                        {
                            try
                            {
                                lcCreateListingForEditPage.SelectCategorySpecificListingPropertiesViewModelObj.SelectConditionValue(drvListing[Main.Helper.TableHelper.Listing.ConditionIDColName] != DBNull.Value ? Convert.ToString(drvListing[Main.Helper.TableHelper.Listing.ConditionIDColName]) : string.Empty);
                            }
                            catch (Exception exc)
                            {
                                Owner.Message = new ErrorMessageType(exc.Message);
                                return;
                            }
                        }
                        #endregion

                        #region SelectFormatAndPricing
                        // The storage location is selected by ID inside the pricing section, 0 on
                        // DBNull.
                        if (drvListing.Row.Table.Columns.Contains(Main.Helper.TableHelper.Listing.StorageLocationIDColName))
                        {
                            try
                            {
                                var lvTmpValue = drvListing[Main.Helper.TableHelper.Listing.StorageLocationIDColName] != DBNull.Value ? Convert.ToInt64(drvListing[Main.Helper.TableHelper.Listing.StorageLocationIDColName]) : 0;
                                lcCreateListingForEditPage.SelectFormatAndPricingViewModelObj.SelectStorageLocationViewModelObj.SetStorageLocationByID(lvTmpValue);
                            }
                            catch (Exception exc)
                            {
                                Owner.Message = new ErrorMessageType(exc.Message);
                                return;
                            }
                        }

                        // Listing type picks the pricing branch below. Only text equal to the
                        // FixedPriceItem name turns on fixed price; any other non-null value turns
                        // on auction. A DBNull, or a missing column, leaves the format Initialize
                        // loaded, and the price routing then follows that loaded format.
                        if (drvListing.Row.Table.Columns.Contains("ListingType"))
                        {
                            if (drvListing["ListingType"] != DBNull.Value)
                            {
                                try
                                {
                                    if (drvListing["ListingType"] as string == ListingTypeCodeType.FixedPriceItem.ToString())
                                    {
                                        lcCreateListingForEditPage.SelectFormatAndPricingViewModelObj.IsFixedPrice = true;
                                    }
                                    else
                                    {
                                        lcCreateListingForEditPage.SelectFormatAndPricingViewModelObj.IsAuction = true;
                                    }
                                }
                                catch (Exception exc)
                                {
                                    Owner.Message = new ErrorMessageType(exc.Message);
                                    return;
                                }
                            }
                        }

                        // A Days_ prefix is removed before the duration reaches the editor, so
                        // Days_7 becomes 7. Values without that prefix, such as GTC, pass
                        // unchanged, and DBNull clears the duration to an empty string.
                        if (drvListing.Row.Table.Columns.Contains(Main.Helper.TableHelper.Listing.ListingDurationColName))
                        {
                            try
                            {
                                if (drvListing[Main.Helper.TableHelper.Listing.ListingDurationColName] != DBNull.Value)
                                {
                                    var lvTmpStr = drvListing[Main.Helper.TableHelper.Listing.ListingDurationColName] as string;

                                    if (lvTmpStr.StartsWith("Days_"))
                                    {
                                        lvTmpStr = lvTmpStr.Replace("Days_", "");
                                    }

                                    lcCreateListingForEditPage.SelectFormatAndPricingViewModelObj.Duration = lvTmpStr;
                                }
                                else
                                {
                                    lcCreateListingForEditPage.SelectFormatAndPricingViewModelObj.Duration = string.Empty;
                                }
                            }
                            catch (Exception exc)
                            {
                                this.Owner.Message = new ErrorMessageType(exc.Message);
                                return;
                            }
                        }

                        // Quantity becomes 0 on DBNull. Convert.ToInt32 throws for values outside
                        // the Int32 range, which the catch reports.
                        if (drvListing.Row.Table.Columns.Contains(Main.Helper.TableHelper.Listing.QuantityAvailableColName))
                        {
                            try
                            {
                                lcCreateListingForEditPage.SelectFormatAndPricingViewModelObj.Quantity = drvListing[Main.Helper.TableHelper.Listing.QuantityAvailableColName] != DBNull.Value ? Convert.ToInt32(drvListing[Main.Helper.TableHelper.Listing.QuantityAvailableColName]) : 0;
                            }
                            catch (Exception exc)
                            {
                                Owner.Message = new ErrorMessageType(exc.Message);
                                return;
                            }
                        }

                        // Price routing, traced case by case. Stored OriginalPrice present and
                        // fixed price: the grid OriginalPrice goes into FixedPrice. Present and
                        // auction: it goes into BINPrice. Absent: the grid StartPrice goes into
                        // FixedPrice or StartPrice. The test uses the stored value, the amount
                        // comes from the grid, and a DBNull grid amount becomes 0.
                        if (lvOriginalPrice != null)
                        {
                            if (lcCreateListingForEditPage.SelectFormatAndPricingViewModelObj.IsFixedPrice)
                            {
                                if (drvListing.Row.Table.Columns.Contains(Main.Helper.TableHelper.Listing.OriginalPriceColName))
                                {
                                    try
                                    {
                                        lcCreateListingForEditPage.SelectFormatAndPricingViewModelObj.FixedPrice = drvListing[Main.Helper.TableHelper.Listing.OriginalPriceColName] != DBNull.Value ? Convert.ToDouble(drvListing[Main.Helper.TableHelper.Listing.OriginalPriceColName]) : 0;
                                    }
                                    catch (Exception exc)
                                    {
                                        Owner.Message = new ErrorMessageType(exc.Message);
                                        return;
                                    }
                                }
                            }
                            else
                            {
                                // For auctions with a stored OriginalPrice, the grid OriginalPrice
                                // becomes the Buy It Now price, and the opening price is left as
                                // loaded.
                                if (drvListing.Row.Table.Columns.Contains(Main.Helper.TableHelper.Listing.OriginalPriceColName))
                                {
                                    try
                                    {
                                        lcCreateListingForEditPage.SelectFormatAndPricingViewModelObj.BINPrice = drvListing[Main.Helper.TableHelper.Listing.OriginalPriceColName] != DBNull.Value ? Convert.ToDouble(drvListing[Main.Helper.TableHelper.Listing.OriginalPriceColName]) : 0;
                                    }
                                    catch (Exception exc)
                                    {
                                        Owner.Message = new ErrorMessageType(exc.Message);
                                        return;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // With no stored OriginalPrice, StartPrice serves both formats: as the
                            // fixed price, or as the auction's opening price.
                            if (lcCreateListingForEditPage.SelectFormatAndPricingViewModelObj.IsFixedPrice)
                            {
                                if (drvListing.Row.Table.Columns.Contains(Main.Helper.TableHelper.Listing.StartPriceColName))
                                {
                                    try
                                    {
                                        lcCreateListingForEditPage.SelectFormatAndPricingViewModelObj.FixedPrice = drvListing[Main.Helper.TableHelper.Listing.StartPriceColName] != DBNull.Value ? Convert.ToDouble(drvListing[Main.Helper.TableHelper.Listing.StartPriceColName]) : 0;
                                    }
                                    catch (Exception exc)
                                    {
                                        Owner.Message = new ErrorMessageType(exc.Message);
                                        return;
                                    }
                                }
                            }
                            else
                            {
                                if (drvListing.Row.Table.Columns.Contains(Main.Helper.TableHelper.Listing.StartPriceColName))
                                {
                                    try
                                    {
                                        lcCreateListingForEditPage.SelectFormatAndPricingViewModelObj.StartPrice = drvListing[Main.Helper.TableHelper.Listing.StartPriceColName] != DBNull.Value ? Convert.ToDouble(drvListing[Main.Helper.TableHelper.Listing.StartPriceColName]) : 0;
                                    }
                                    catch (Exception exc)
                                    {
                                        Owner.Message = new ErrorMessageType(exc.Message);
                                        return;
                                    }
                                }
                            }
                        }

                        // For auctions BuyItNowPrice is applied after the routing above. When the
                        // OriginalPrice branch already set BINPrice and the BuyItNowPrice column
                        // is shown, this replaces it. For example, OriginalPrice 20 and
                        // BuyItNowPrice 25 leave BINPrice at 25.
                        if (!lcCreateListingForEditPage.SelectFormatAndPricingViewModelObj.IsFixedPrice)
                        {
                            if (drvListing.Row.Table.Columns.Contains(Main.Helper.TableHelper.Listing.BuyItNowPriceColName))
                            {
                                try
                                {
                                    lcCreateListingForEditPage.SelectFormatAndPricingViewModelObj.BINPrice = drvListing[Main.Helper.TableHelper.Listing.BuyItNowPriceColName] != DBNull.Value ? Convert.ToDouble(drvListing[Main.Helper.TableHelper.Listing.BuyItNowPriceColName]) : 0;
                                }
                                catch (Exception exc)
                                {
                                    Owner.Message = new ErrorMessageType(exc.Message);
                                    return;
                                }
                            }

                            // Reserve price is applied only for auctions, and a DBNull reserve
                            // becomes 0.
                            if (drvListing.Row.Table.Columns.Contains(Main.Helper.TableHelper.Listing.ReservePriceColName))
                            {
                                try
                                {
                                    lcCreateListingForEditPage.SelectFormatAndPricingViewModelObj.ReservePrice = drvListing[Main.Helper.TableHelper.Listing.ReservePriceColName] != DBNull.Value ? Convert.ToDouble(drvListing[Main.Helper.TableHelper.Listing.ReservePriceColName]) : 0;
                                }
                                catch (Exception exc)
                                {
                                    Owner.Message = new ErrorMessageType(exc.Message);
                                    return;
                                }
                            }
                        }

                        // VAT percent stays nullable: DBNull clears it to null instead of setting
                        // 0.
                        if (drvListing.Row.Table.Columns.Contains(Main.Helper.TableHelper.Listing.VATDetails_VATPercentColName))
                        {
                            try
                            {
                                lcCreateListingForEditPage.SelectFormatAndPricingViewModelObj.VATPercent = drvListing[Main.Helper.TableHelper.Listing.VATDetails_VATPercentColName] != DBNull.Value ? Convert.ToDecimal(drvListing[Main.Helper.TableHelper.Listing.VATDetails_VATPercentColName]) : (decimal?) null;
                            }
                            catch (Exception exc)
                            {
                                Owner.Message = new ErrorMessageType(exc.Message);
                                return;
                            }
                        }

                        // UseTaxTable, PrivateListing, BindingAuction, CheckoutEnabled, the
                        // inventory tracking flag and the three site visibility flags have no
                        // DBNull check. A DBNull in any of them makes Convert.ToBoolean throw, and
                        // the edit ends through its catch.
                        if (drvListing.Row.Table.Columns.Contains("UseTaxTable"))
                        {
                            try
                            {
                                lcCreateListingForEditPage.SelectFormatAndPricingViewModelObj.UseTaxTable = Convert.ToBoolean(drvListing["UseTaxTable"]);
                            }
                            catch (Exception exc)
                            {
                                Owner.Message = new ErrorMessageType(exc.Message);
                                return;
                            }
                        }

                        // BestOfferAutoAcceptPrice maps to BestOfferAutoAcceptAmount, and below,
                        // MinimumBestOfferPrice maps to BestOfferAutoDeclineAmount. Both become
                        // null on DBNull.
                        if (drvListing.Row.Table.Columns.Contains(Main.Helper.TableHelper.Listing.BestOfferAutoAcceptPriceColName))
                        {
                            try
                            {
                                if (drvListing[Main.Helper.TableHelper.Listing.BestOfferAutoAcceptPriceColName] != DBNull.Value)
                                {
                                    lcCreateListingForEditPage.SelectFormatAndPricingViewModelObj.BestOfferAutoAcceptAmount = Convert.ToDouble(drvListing[Main.Helper.TableHelper.Listing.BestOfferAutoAcceptPriceColName]);
                                }
                                else
                                {
                                    lcCreateListingForEditPage.SelectFormatAndPricingViewModelObj.BestOfferAutoAcceptAmount = null;
                                }
                            }
                            catch (Exception exc)
                            {
                                Owner.Message = new ErrorMessageType(exc.Message);
                                return;
                            }
                        }

                        if (drvListing.Row.Table.Columns.Contains(Main.Helper.TableHelper.Listing.MinimumBestOfferPriceColName))
                        {
                            try
                            {
                                if (drvListing[Main.Helper.TableHelper.Listing.MinimumBestOfferPriceColName] != DBNull.Value)
                                {
                                    lcCreateListingForEditPage.SelectFormatAndPricingViewModelObj.BestOfferAutoDeclineAmount = Convert.ToDouble(drvListing[Main.Helper.TableHelper.Listing.MinimumBestOfferPriceColName]);
                                }
                                else
                                {
                                    lcCreateListingForEditPage.SelectFormatAndPricingViewModelObj.BestOfferAutoDeclineAmount = null;
                                }
                            }
                            catch (Exception exc)
                            {
                                Owner.Message = new ErrorMessageType(exc.Message);
                                return;
                            }
                        }

                        // The best offer switch is applied after both amounts, with DBNull
                        // counting as off.
                        if (drvListing.Row.Table.Columns.Contains(Main.Helper.TableHelper.Listing.BestOfferEnabledColName))
                        {
                            try
                            {
                                lcCreateListingForEditPage.SelectFormatAndPricingViewModelObj.IsBestOfferSelected = drvListing[Main.Helper.TableHelper.Listing.BestOfferEnabledColName] != DBNull.Value ? Convert.ToBoolean(drvListing[Main.Helper.TableHelper.Listing.BestOfferEnabledColName]) : false;
                            }
                            catch (Exception exc)
                            {
                                Owner.Message = new ErrorMessageType(exc.Message);
                                return;
                            }
                        }

                        // The private listing flag is taken from the grid as is, with no DBNull
                        // check.
                        if (drvListing.Row.Table.Columns.Contains("PrivateListing"))
                        {
                            try
                            {
                                lcCreateListingForEditPage.SelectFormatAndPricingViewModelObj.IsPrivate = Convert.ToBoolean(drvListing["PrivateListing"]);
                            }
                            catch (Exception exc)
                            {
                                Owner.Message = new ErrorMessageType(exc.Message);
                                return;
                            }
                        }

                        // The binding auction flag is set on the pricing section whatever the
                        // listing type.
                        if (drvListing.Row.Table.Columns.Contains("BindingAuction"))
                        {
                            try
                            {
                                lcCreateListingForEditPage.SelectFormatAndPricingViewModelObj.IsBindingAuction = Convert.ToBoolean(drvListing["BindingAuction"]);
                            }
                            catch (Exception exc)
                            {
                                Owner.Message = new ErrorMessageType(exc.Message);
                                return;
                            }
                        }

                        if (drvListing.Row.Table.Columns.Contains("CheckoutEnabled"))
                        {
                            try
                            {
                                lcCreateListingForEditPage.SelectFormatAndPricingViewModelObj.IsCheckoutEnabled = Convert.ToBoolean(drvListing["CheckoutEnabled"]);
                            }
                            catch (Exception exc)
                            {
                                Owner.Message = new ErrorMessageType(exc.Message);
                                return;
                            }
                        }

                        // DonationPercent goes to the charity section instead of pricing, and
                        // DBNull clears it to null.
                        if (drvListing.Row.Table.Columns.Contains("DonationPercent"))
                        {
                            try
                            {
                                if (drvListing["DonationPercent"] != DBNull.Value)
                                {
                                    lcCreateListingForEditPage.SelectCharityViewModelObj.DonationPercent = Convert.ToDecimal(drvListing["DonationPercent"]);
                                }
                                else
                                {
                                    lcCreateListingForEditPage.SelectCharityViewModelObj.DonationPercent = null;
                                }
                            }
                            catch (Exception exc)
                            {
                                Owner.Message = new ErrorMessageType(exc.Message);
                                return;
                            }
                        }

                        // This flag selects the pricing section's inventory tracking method and is
                        // separate from the product's TrackInventory set earlier.
                        if (drvListing.Row.Table.Columns.Contains("IsInventoryTrackingMethodSKU"))
                        {
                            try
                            {
                                lcCreateListingForEditPage.SelectFormatAndPricingViewModelObj.IsInventoryTrackingMethodSetToSKU = Convert.ToBoolean(drvListing["IsInventoryTrackingMethodSKU"]);
                            }
                            catch (Exception exc)
                            {
                                Owner.Message = new ErrorMessageType(exc.Message);
                                return;
                            }
                        }

                        // Each cross-border visibility flag is set on its own, so NA, UK and AU
                        // can be combined in any mix.
                        if (drvListing.Row.Table.Columns.Contains("InternationalSiteVisibilityNA"))
                        {
                            try
                            {
                                lcCreateListingForEditPage.SelectFormatAndPricingViewModelObj.CrossBorderTradeNASelected = Convert.ToBoolean(drvListing["InternationalSiteVisibilityNA"]);
                            }
                            catch (Exception exc)
                            {
                                Owner.Message = new ErrorMessageType(exc.Message);
                                return;
                            }
                        }

                        if (drvListing.Row.Table.Columns.Contains("InternationalSiteVisibilityUK"))
                        {
                            try
                            {
                                lcCreateListingForEditPage.SelectFormatAndPricingViewModelObj.CrossBorderTradeUKSelected = Convert.ToBoolean(drvListing["InternationalSiteVisibilityUK"]);
                            }
                            catch (Exception exc)
                            {
                                Owner.Message = new ErrorMessageType(exc.Message);
                                return;
                            }
                        }

                        if (drvListing.Row.Table.Columns.Contains("InternationalSiteVisibilityAU"))
                        {
                            try
                            {
                                lcCreateListingForEditPage.SelectFormatAndPricingViewModelObj.CrossBorderTradeAUSelected = Convert.ToBoolean(drvListing["InternationalSiteVisibilityAU"]);
                            }
                            catch (Exception exc)
                            {
                                Owner.Message = new ErrorMessageType(exc.Message);
                                return;
                            }
                        }
                        #endregion

                        #region CreateListingForScheduling
                        // Schedule time matters only for WL- listings. For them a DBNull time
                        // stops the edit with an error; for other listings the column is ignored
                        // even if it holds a value.
                        if (drvListing.Row.Table.Columns.Contains("ScheduleTime"))
                        {
                            try
                            {
                                if (lvIsSaveOnlyForSchedulingListing)
                                {
                                    if (drvListing["ScheduleTime"] != DBNull.Value)
                                    {
                                        lcCreateListingForEditPage.CreateListingForSchedulingViewModelObj.ScheduledDateTime = Convert.ToDateTime(drvListing["ScheduleTime"]);
                                    }
                                    else
                                    {
                                        Owner.Message = new ErrorMessageType("Schedule time must be set for WL Scheduled listing.");
                                        return;
                                    }
                                }
                            }
                            catch (Exception exc)
                            {
                                Owner.Message = new ErrorMessageType(exc.Message);
                                return;
                            }
                        }
                        #endregion

                        #region SelectPaymentProfile
                        // The payment profile is chosen by its WL ID, with 0 passed when the cell
                        // is DBNull.
                        if (drvListing.Row.Table.Columns.Contains(Main.Helper.TableHelper.Listing.WLPaymentProfileIDColName))
                        {
                            try
                            {
                                var lvWLPaymentProfileID = drvListing[Main.Helper.TableHelper.Listing.WLPaymentProfileIDColName] != DBNull.Value ? Convert.ToInt64(drvListing[Main.Helper.TableHelper.Listing.WLPaymentProfileIDColName]) : 0;
                                lcCreateListingForEditPage.SelectPaymentProfileViewModelObj.SetProfileByWLID(lvWLPaymentProfileID);
                            }
                            catch (Exception exc)
                            {
                                Owner.Message = new ErrorMessageType(exc.Message);
                                return;
                            }
                        }

                        #endregion

                        #region SelectShippingProfile
                        // The shipping profile is chosen by its WL ID in the same way. The package
                        // type and irregular flag below are set after it.
                        if (drvListing.Row.Table.Columns.Contains(Main.Helper.TableHelper.Listing.WLShippingProfileIDColName))
                        {
                            try
                            {
                                var lvWLShippingProfileID = drvListing[Main.Helper.TableHelper.Listing.WLShippingProfileIDColName] != DBNull.Value ? Convert.ToInt64(drvListing[Main.Helper.TableHelper.Listing.WLShippingProfileIDColName]) : 0;
                                lcCreateListingForEditPage.SelectShippingProfileViewModelObj.SetProfileByWLID(lvWLShippingProfileID);
                            }
                            catch (Exception exc)
                            {
                                Owner.Message = new ErrorMessageType(exc.Message);
                                return;
                            }
                        }

                        // The shipping package is selected by its text value, empty on DBNull.
                        if (drvListing.Row.Table.Columns.Contains(Main.Helper.TableHelper.Listing.ShippingPackageColName))
                        {
                            try
                            {
                                lcCreateListingForEditPage.SelectShippingProfileViewModelObj.SelectShippingPackage(drvListing[Main.Helper.TableHelper.Listing.ShippingPackageColName] != DBNull.Value ? Convert.ToString(drvListing[Main.Helper.TableHelper.Listing.ShippingPackageColName]) : string.Empty);
                            }
                            catch (Exception exc)
                            {
                                Owner.Message = new ErrorMessageType(exc.Message);
                                return;
                            }
                        }

                        // The irregular package flag is nullable: DBNull sets null, not false.
                        if (drvListing.Row.Table.Columns.Contains(Main.Helper.TableHelper.Listing.ShippingIrregularColName))
                        {
                            try
                            {
                                lcCreateListingForEditPage.SelectShippingProfileViewModelObj.IsIregularPackage = drvListing[Main.Helper.TableHelper.Listing.ShippingIrregularColName] != DBNull.Value ? Convert.ToBoolean(drvListing[Main.Helper.TableHelper.Listing.ShippingIrregularColName]) : (bool?) null;
                            }
                            catch (Exception exc)
                            {
                                Owner.Message = new ErrorMessageType(exc.Message);
                                return;
                            }
                        }

                        #endregion

                        #region SelectReturnPolicyProfile
                        // The return policy profile is chosen by WL ID, 0 on DBNull, like the
                        // payment and shipping profiles.
                        if (drvListing.Row.Table.Columns.Contains(Main.Helper.TableHelper.Listing.WLReturnProfileIDColName))
                        {
                            try
                            {
                                var lvWLReturnProfileID = drvListing[Main.Helper.TableHelper.Listing.WLReturnProfileIDColName] != DBNull.Value ? Convert.ToInt64(drvListing[Main.Helper.TableHelper.Listing.WLReturnProfileIDColName]) : 0;
                                lcCreateListingForEditPage.SelectReturnPolicyProfileViewModelObj.SetProfileByWLID(lvWLReturnProfileID);
                            }
                            catch (Exception exc)
                            {
                                Owner.Message = new ErrorMessageType(exc.Message);
                                return;
                            }
                        }
                        #endregion

                        #region SelectListingAutomationRule
                        // RuleID selects the listing automation rule, with 0 when DBNull.
                        if (drvListing.Row.Table.Columns.Contains("RuleID"))
                        {
                            try
                            {
                                var lvRuleID = drvListing["RuleID"] != DBNull.Value ? Convert.ToInt64(drvListing["RuleID"]) : 0;
                                lcCreateListingForEditPage.SelectListingAutomationRuleViewModelObj.SelectRuleID(lvRuleID);
                            }
                            catch (Exception exc)
                            {
                                Owner.Message = new ErrorMessageType(exc.Message);
                                return;
                            }
                        }
                        #endregion

                        // Only here, after every shown column has been applied, does the editor
                        // persist anything. WL- listings go through SaveListingOrTemplate and
                        // other listings through SubmitListingOrTemplate. The out IDs are not used
                        // afterwards.
                        if (lvIsSaveOnlyForSchedulingListing)
                        {
                            var lvEditingListingID = 0L; //do not need to retrieve this
                            // On success the text is shown to Owner and written into the row's
                            // SYSTEM_MESSAGE column. A false result leaves both unchanged here.
                            if (lcCreateListingForEditPage.SaveListingOrTemplate(out lvEditingListingID, true, true, false))
                            {
                                Owner.Message = new InfoMessageType("Saved successfully");
                                drvListing[SYSTEM_MESSAGE] = "Saved successfully";
                            }

                        }
                        else
                        {
                            var lvSubmitListingID = 0L;
                            // A successful submit reports Submitted successfully to Owner and in
                            // the row's SYSTEM_MESSAGE column.
                            if (lcCreateListingForEditPage.SubmitListingOrTemplate(out lvSubmitListingID, true, true))
                            {
                                Owner.Message = new InfoMessageType("Submitted successfully");
                                drvListing[SYSTEM_MESSAGE] = "Submitted successfully";
                            }
                            else
                            {
                                // For a failed submit, the first error from the submission results
                                // is used if there is one; otherwise an error message left on the
                                // editor is used. Either text is stored in SYSTEM_MESSAGE first
                                // and then read back from there for the error shown to Owner.
                                if (!String.IsNullOrWhiteSpace(lcCreateListingForEditPage.CreateListingSubmissionResultsViewModelObj.MessageCollection.GetFirstErrorMessage))
                                {
                                    drvListing[SYSTEM_MESSAGE] = lcCreateListingForEditPage.CreateListingSubmissionResultsViewModelObj.MessageCollection.GetFirstErrorMessage;
                                    this.Owner.Message = new ErrorMessageType(drvListing[SYSTEM_MESSAGE] as string);
                                }
                                else if (lcCreateListingForEditPage.Message != null && lcCreateListingForEditPage.Message.MessageType == MessageTypeEnum.Error)
                                {
                                    drvListing[SYSTEM_MESSAGE] = lcCreateListingForEditPage.Message.Content;
                                    this.Owner.Message = new ErrorMessageType(drvListing[SYSTEM_MESSAGE] as string);
                                }
                                else //unknown cause
                                {
                                    // A false result with neither kind of error message is
                                    // reported as saved, both in the grid and to Owner.
                                    Owner.Message = new InfoMessageType("Saved successfully");
                                    drvListing[SYSTEM_MESSAGE] = "Saved successfully";
                                }
                            }
                        }
                    }
                    catch (Exception exc)
                    {
                        // Exceptions outside the per-column catches are shown here, for example
                        // from the editor constructor, Initialize, the custom field extraction,
                        // picture indexing, or the save and submit calls. The finally block still
                        // runs afterwards.
                        Owner.Message = new ErrorMessageType(exc.Message);
                    }
                    finally
                    {
                        // AcceptChanges marks the grid row unchanged whatever the outcome, so its
                        // edits are no longer pending. The row is then refreshed through
                        // RefreshSpecifiedListingFromDB below.
                        drvListing.Row.AcceptChanges();

                        // The editor is closed by running its CloseCommand on the current thread,
                        // and only if the constructor returned an instance.
                        if (lcCreateListingForEditPage != null) lcCreateListingForEditPage.CloseCommand.ExecuteInCallingThread(null);

                        // AutoList is switched only after the editor is closed, and even when the
                        // edit stopped on an error, because the decision was made before the try.
                        // Any error from the switch replaces whatever message Owner already shows.
                        if (lvDetectAutoListChanged)
                        {
                            string lvErrorMessage = null;
                            // Uses the grid's new value captured at the start. The stored AutoList
                            // column was left alone by the flag save, so this call is what changes
                            // it.
                            BLManager.TurnAutoListOnOrOffForListing(lvListingID, lvNewAutoList, out lvErrorMessage);
                            if (!string.IsNullOrWhiteSpace(lvErrorMessage))
                            {
                                Owner.Message = new ErrorMessageType(lvErrorMessage);
                            }
                        }

                        //only refresh this one row instead of the whole table
                        RefreshSpecifiedListingFromDB(lvListingID, lcStatementCon, lcTransaction);
                        // When the quick lister editor is shown, it is loaded for the current
                        // listing after the single-row refresh, using the same open connection
                        // that the refresh used.
                        if (ShowQuickListerEditor)
                        {
                            ShowCurrentListingInQuickListingEditor();
                        }
                    }
                    #endregion
                }
            }
        }
        #endregion
    }
}
