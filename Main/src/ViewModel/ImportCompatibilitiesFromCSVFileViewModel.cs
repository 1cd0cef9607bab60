/*
 * Reads a delimited file into a DataView, checks its header, then adds the rows as compatibilities
 * to listings or listing templates and records a result for each row. ImportCompatibilities parses
 * the file with GenericParser and builds the results table when the first row is read.
 * ProcesssDataTable resolves each row to a listing or template id and groups rows by that id in
 * file order. ImportCompatibilitiesOf opens each id in a CreateListingViewModel, appends the
 * group's rows to its compatibilities, and saves the template or submits the listing. The MESSAGE
 * column ends up holding each processed row's outcome, and the results view is shown when done.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using Common;
using Main.Helper;

namespace Main.ViewModel
{
    /// <summary>
    /// Adds compatibilities (fitments) read from a flat file to active listings, found by their
    /// eBay ID, or to listing templates, found by their Item ID. Each file row is one
    /// compatibility: columns named like the compatibility columns (Make, Model, Year, ...) and
    /// Notes. The rows of one listing are added together, then the listing is revised on eBay or
    /// the template saved.
    /// </summary>
    public class ImportCompatibilitiesFromCSVFileViewModel : CSVFileViewModel
    {
        private RelayCommand _importCompatibilitiesCommand;
        public RelayCommand ImportCompatibilitiesCommand
        {
            get
            {
                if (_importCompatibilitiesCommand == null)
                {
                    _importCompatibilitiesCommand = new RelayCommand(
                        param => ImportCompatibilities()
                        , false);
                }
                return _importCompatibilitiesCommand;
            }
        }

        /// <summary>
        /// Fixed at construction. It decides which id column is required, how a row's id is
        /// resolved, the revise mode, and whether the result is saved or submitted.
        /// </summary>
        private readonly bool _isForListingTemplates;
        /// <summary>
        /// Running count of rows handed to ImportCompatibilitiesOf, used only for the progress
        /// message; reset at the start of each import.
        /// </summary>
        int nbrProcessed = 0;

        public ImportCompatibilitiesFromCSVFileViewModel(bool isForListingTemplates)
            : base(null)
        {
            _isForListingTemplates = isForListingTemplates;
            Header = isForListingTemplates ? "Import Compatibilities of Listing Templates from a flat file" : "Import Compatibilities of Listings from a flat file";

            // Defaults the parser settings to CSV with fields that may be wrapped in double
            // quotes.
            CSVSelected = true;
            TextQualifier = '"';
        }

        #region Commands

        private void ImportCompatibilities()
        {
            IsResultsDataTableVisible = false;
            if (string.IsNullOrWhiteSpace(CSVFilename))
            {
                Message = new ErrorMessageType("Please enter or select the CSV file");
                return;
            }
            if (!File.Exists(CSVFilename))
            {
                Message = new ErrorMessageType("No such file");
                return;
            }

            Message = new InfoMessageType("Processing. Please stand by...");
            nbrProcessed = 0;

            try
            {
                bool hasFatalError = false;
                // Stays null until the first row is read; the read loop uses null to know the
                // header has not yet been checked.
                _resultsDataTable = null;
                using (GenericParsing.GenericParser parser = new GenericParsing.GenericParser())
                {
                    try
                    {
                        // An error in the parser settings is shown and ends the import; the using
                        // block still disposes the parser.
                        SetParserProperties(parser);
                    }
                    catch (Exception ex)
                    {
                        Message = new ErrorMessageType(ex.Message);
                        return;
                    }

                    while (parser.Read())
                    {
                        // The header check and table creation happen only when the first row
                        // arrives. An empty file therefore leaves _resultsDataTable null, nothing
                        // is processed, and the "File processed" message is still shown.
                        if (_resultsDataTable == null)
                        {
                            // A missing id column stops reading; the error set by the check stays,
                            // since the success message below is skipped for a fatal error.
                            if (!ConfirmIfAllMandatoryColumnsExist(parser))
                            {
                                hasFatalError = true;
                                break;
                            }
                            CreateEmptyDataTable(parser);
                        }
                        ReadRowIntoDataTable(parser);
                    }
                }

                if (!hasFatalError && _resultsDataTable != null)
                {
                    ProcesssDataTable();
                }

                // Raised by hand because the backing field _resultsDataTable was assigned
                // directly.
                OnPropertyChanged("ResultsDataTable");
                IsResultsDataTableVisible = true;
                if (!hasFatalError)
                {
                    Message = new InfoMessageType("File processed. Please see Processing results section for details.");
                }
            }
            catch (Exception ex)
            {
                Message = new ErrorMessageType(ex.Message);
                // Besides showing the message, the exception is passed to the shared handler.
                Helper.WLExceptionHandler.HandleException(ex, null, null);
            }
        }

        private void CreateEmptyDataTable(GenericParsing.GenericParser parser)
        {
            DataTable newDataTable = new DataTable();
            // Column layout is the file row number, then the file's columns in order, then
            // MESSAGE. For example, a file with eBay ID, Make and Model gives five columns: row
            // number, eBay ID, Make, Model, MESSAGE.
            newDataTable.Columns.Add(new DataColumn(FILE_ROW_NUMBER, typeof(int)));
            for (int i = 0; i < parser.ColumnCount; i++)
            {
                newDataTable.Columns.Add(new DataColumn(parser.GetColumnName(i)));
            }
            newDataTable.Columns.Add(new DataColumn(MESSAGE));

            _resultsDataTable = newDataTable.AsDataView();
        }

        private void ReadRowIntoDataTable(GenericParsing.GenericParser parser)
        {
            DataRowView newRow = _resultsDataTable.AddNew();
            newRow[FILE_ROW_NUMBER] = parser.FileRowNumber;
            for (int i = 0; i < parser.ColumnCount; i++)
            {
                // Offset by one because column 0 holds the file row number.
                newRow[i + 1] = parser[i];
            }
            // Commits the row added by AddNew so that the view includes it.
            newRow.EndEdit();
        }

        /// <summary>
        /// Groups the rows by the listing (or template) they name, in file order, and imports each
        /// group; a row that names none gets its message at once.
        /// </summary>
        private void ProcesssDataTable()
        {
            // The dictionary groups the rows and the list keeps first-seen order, since dictionary
            // enumeration order is not guaranteed. For example, rows naming ids 5, 7, 5 give
            // groups 5: rows 1 and 3, and 7: row 2, processed 5 first.
            Dictionary<long, List<DataRowView>> rowsByID = new Dictionary<long, List<DataRowView>>();
            List<long> idsInFileOrder = new List<long>();
            foreach (DataRowView dr in this._resultsDataTable)
            {
                string errorMessage;
                long? id = FindID(dr, out errorMessage);
                if (!id.HasValue)
                {
                    dr[MESSAGE] = errorMessage;
                    continue;
                }
                if (!rowsByID.ContainsKey(id.Value))
                {
                    rowsByID[id.Value] = new List<DataRowView>();
                    idsInFileOrder.Add(id.Value);
                }
                rowsByID[id.Value].Add(dr);
            }

            foreach (long id in idsInFileOrder)
            {
                ImportCompatibilitiesOf(id, rowsByID[id]);
            }
        }

        private long? FindID(DataRowView dr, out string errorMessage)
        {
            if (_isForListingTemplates)
            {
                // An error from GetItemID takes precedence; a blank item id with no error gets
                // "ItemID must be entered".
                long? itemID = GetItemID(dr, out errorMessage);
                if (!string.IsNullOrWhiteSpace(errorMessage))
                {
                    return null;
                }
                if (!itemID.HasValue)
                {
                    errorMessage = "ItemID must be entered";
                }
                return itemID;
            }

            errorMessage = null;
            string ebayID = GetValue(dr, new List<string> { COL_NM_EBAY_ID, COL_NM_EBAYID });
            if (string.IsNullOrWhiteSpace(ebayID))
            {
                errorMessage = "eBay ID must be entered";
                return null;
            }
            DataTable dtListings = DbManager.FindAllActiveListingsByeBayItemID(ebayID);
            // A null table is treated as a failed query, not as "not found".
            if (dtListings == null)
            {
                errorMessage = "Database error. Please try again later.";
                return null;
            }
            if (dtListings.Rows.Count == 0)
            {
                errorMessage = "Skipping as no Active Listing found";
                return null;
            }
            // When several active listings share the eBay ID, only the first row's ListingID is
            // used.
            return Convert.ToInt64(dtListings.Rows[0]["ListingID"]);
        }

        private void ImportCompatibilitiesOf(long id, List<DataRowView> rows)
        {
            // The total counts every file row, including rows that resolved to no id. For example,
            // in a 6-row file with groups of 3 and 2 rows and one unresolved row, the messages
            // read "Processing: 3/6" and then "Processing: 5/6".
            nbrProcessed += rows.Count;
            Message = new InfoMessageType("Processing: " + nbrProcessed + "/" + this._resultsDataTable.Count);

            string message;
            CreateListingViewModel clvm = new CreateListingViewModel(this);
            try
            {
                // The listing or template is loaded for revision so the new rows join its existing
                // compatibilities before it is saved.
                clvm.Initialize(_isForListingTemplates ? ListingModesEnum.ReviseTemplate : ListingModesEnum.Revise, _isForListingTemplates, id);
                // Without a compatibilities table, the whole group gets this message and nothing
                // is saved; the finally block still closes clvm.
                if (clvm.ListingCompatibilitiesBaseViewModelObj == null || clvm.ListingCompatibilitiesBaseViewModelObj.CompatibilitiesInUse == null)
                {
                    SetMessage(rows, "The category of this item does not take compatibilities");
                    return;
                }

                DataTable dtCompatibilities = clvm.ListingCompatibilitiesBaseViewModelObj.CompatibilitiesInUse.Table;
                foreach (DataRowView dr in rows)
                {
                    DataRow drCompatibility = dtCompatibilities.NewRow();
                    // The id is set to 0 and skipped in the copy below, so a file column of that
                    // name cannot set it.
                    drCompatibility[CompatibilityDisplayNamesEnum.CompatibilityID.ToString()] = 0;
                    foreach (DataColumn dc in dtCompatibilities.Columns)
                    {
                        if (dc.ColumnName == CompatibilityDisplayNamesEnum.CompatibilityID.ToString())
                        {
                            continue;
                        }
                        // Values are matched to file columns by column name. A blank cell leaves
                        // the column's default, so a row may fill only some columns.
                        string value = GetValue(dr, dc.ColumnName);
                        if (!string.IsNullOrWhiteSpace(value))
                        {
                            drCompatibility[dc] = value;
                        }
                    }
                    dtCompatibilities.Rows.Add(drCompatibility);
                }

                long savedID;
                // A template is saved; a listing is submitted, which revises it on eBay.
                bool success = _isForListingTemplates
                    ? clvm.SaveListingOrTemplate(out savedID, true, true, true)
                    : clvm.SubmitListingOrTemplate(out savedID, true, true);
                if (success)
                {
                    message = "Successful";
                }
                else if (!string.IsNullOrWhiteSpace(clvm.CreateListingSubmissionResultsViewModelObj.MessageCollection.GetFirstErrorMessage))
                {
                    message = clvm.CreateListingSubmissionResultsViewModelObj.MessageCollection.GetFirstErrorMessage;
                }
                else
                {
                    message = clvm.Message != null ? clvm.Message.Content : "The compatibilities could not be saved.";
                }
                SetMessage(rows, message);
            }
            catch (Exception ex)
            {
                // An exception fails only this listing's rows.
                SetMessage(rows, ex.Message);
            }
            finally
            {
                // Runs on every path, including the early return and an exception, so each opened
                // view model is closed before the next id is processed.
                clvm.CloseCommand.ExecuteInCallingThread(null);
            }
        }

        private static void SetMessage(List<DataRowView> rows, string message)
        {
            foreach (DataRowView dr in rows)
            {
                dr[MESSAGE] = message;
            }
        }

        private bool ConfirmIfAllMandatoryColumnsExist(GenericParsing.GenericParser parser)
        {
            if (_isForListingTemplates)
            {
                // Either spelling of the item id column is accepted.
                if (parser.GetColumnIndex(COL_NM_TL_ITEMID) == -1 && parser.GetColumnIndex(COL_NM_TL_ITEM_ID) == -1)
                {
                    Message = new ErrorMessageType("The column Item ID must be specified.");
                    return false;
                }
                return true;
            }
            // Either spelling of the eBay ID column is accepted.
            if (parser.GetColumnIndex(COL_NM_EBAY_ID) == -1 && parser.GetColumnIndex(COL_NM_EBAYID) == -1)
            {
                Message = new ErrorMessageType("The column eBay ID must be specified.");
                return false;
            }
            return true;
        }
        #endregion
    }
}
