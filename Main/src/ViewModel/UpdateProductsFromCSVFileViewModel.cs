/*
 * Updates stored products from a delimited file in two passes. The first pass reads every row into
 * _resultsDataTable, checking the header on the first row and building the table's columns from
 * it. The second pass runs each row through its own ProductEditorViewModel and writes the outcome
 * into that row's MESSAGE and PRODUCT_ID cells. One command starts a run and, while
 * _updateProductsHasStarted is set, asks it to stop by setting _stopUpdating, which both passes
 * poll between rows. The finally block of UpdateProducts returns the flag, the event and the
 * button text to idle however the run ends.
 */
using System;
using System.Data;
using System.IO;
using System.Threading;
using Main.Helper;
using Common;

namespace Main.ViewModel
{
    /// <summary>
    /// Updates stored products from a flat file, one product per row found by its SKU. Every column
    /// follows one rule: a blank cell leaves the field as it is, _DELETE_ clears a text field, and
    /// any other value replaces it only if it differs. A product is saved only when a value changed.
    /// </summary>
    public class UpdateProductsFromCSVFileViewModel : CSVFileViewModel
    {
        /// <summary>
        /// One command serves to start a run and to stop it; it is created on first read and
        /// reused.
        /// </summary>
        private RelayCommand _updateProductsCommand;
        public RelayCommand UpdateProductsCommand
        {
            get
            {
                if (_updateProductsCommand == null)
                {
                    _updateProductsCommand = new RelayCommand(
                        param => UpdateProducts()
                        , false);
                }
                return _updateProductsCommand;
            }
        }

        /// <summary>
        /// Shows UPDATE_PRODUCTS while idle and STOP_UPDATING during a run, so the button names
        /// what the next click does.
        /// </summary>
        private string _updateProductsButtonText;
        public string UpdateProductsButtonText
        {
            get { return _updateProductsButtonText; }
            private set
            {
                SetNotifyingProperty(() => UpdateProductsButtonText, ref _updateProductsButtonText, value);
            }
        }

        private const string UPDATE_PRODUCTS = "Update Products";
        private const string STOP_UPDATING = "Stop Updating";
        /// <summary>
        /// nbrProcessed counts handled rows for the progress message, and hasFatalError marks a run
        /// stopped by a missing SKU column. Each run resets both.
        /// </summary>
        int nbrProcessed = 0;
        bool hasFatalError = false;
        bool _updateProductsHasStarted;

        /// <summary>
        /// Set by a second click while a run is in progress; checked between rows.
        /// </summary>
        ManualResetEvent _stopUpdating = new ManualResetEvent(false);

        public UpdateProductsFromCSVFileViewModel(BaseViewModel owner = null) : base(owner)
        {
            Header = "Update Products using a flat file";
            UpdateProductsButtonText = UPDATE_PRODUCTS;
            _updateProductsHasStarted = false;
            _stopUpdating.Reset();

            sampleFileName = "UpdateProducts.csv";

            // The file settings start as CSV with a double quote as the text qualifier.
            CSVSelected = true;
            TextQualifier = '"';

            ImportErrorData.ReferenceType = COL_NM_SKU;
        }

        #region Commands

        private void UpdateProducts()
        {
            // Earlier results are hidden at once, also on a stop click and on a rejected file
            // name.
            IsResultsDataTableVisible = false;
            // A click during a run only signals the stop. The running pass sees it at its next row
            // and ends through the same finally block.
            if (_updateProductsHasStarted)
            {
                _stopUpdating.Set();
                return;
            }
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

            // From here on, the finally block below restores the idle state, even after the early
            // return when the parser settings fail.
            _updateProductsHasStarted = true;
            UpdateProductsButtonText = STOP_UPDATING;
            Message = new InfoMessageType("Processing. Please stand by...");
            nbrProcessed = 0;
            hasFatalError = false;

            try
            {
                using (GenericParsing.GenericParser parser = new GenericParsing.GenericParser())
                {
                    try
                    {
                        SetParserProperties(parser);
                    }
                    catch (Exception ex)
                    {
                        Message = new ErrorMessageType(ex.Message);
                        return;
                    }

                    bool firstRowHasNotBeenRead = true;
                    // The stop check comes before a row is stored, so a stopped run keeps only the
                    // rows read so far.
                    while (parser.Read())
                    {
                        if (_stopUpdating.WaitOne(0))
                        {
                            break;
                        }

                        // Column names are known only once the first row has been read, so the
                        // column check and the table layout happen here, once per run.
                        if (firstRowHasNotBeenRead)
                        {
                            firstRowHasNotBeenRead = false;

                            if (!ConfirmIfAllMandatoryColumnsExist(parser))
                            {
                                // Without a SKU column no row is processed, and the check's error
                                // stays as the message.
                                hasFatalError = true;
                                break;
                            }
                            CreateEmptyDataTable(parser);
                        }
                        ReadRowIntoDataTable(parser);
                    }

                    // After a stop during reading, _stopUpdating is still set, so
                    // ProcesssDataTable ends at its first row and the rows read stay unprocessed.
                    if (!hasFatalError && _resultsDataTable != null)
                    {
                        ProcesssDataTable();
                    }
                }

                // _resultsDataTable is set as a field, not through a property, so the change is
                // announced here.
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
                Helper.WLExceptionHandler.HandleException(ex, null, null);
            }
            finally
            {
                _updateProductsHasStarted = false;
                // A still-set event would end the next run at its first row, so it is cleared
                // here.
                _stopUpdating.Reset();
                UpdateProductsButtonText = UPDATE_PRODUCTS;
            }
        }

        private void CreateEmptyDataTable(GenericParsing.GenericParser parser)
        {
            DataTable newDataTable = new DataTable();
            // Layout: the file row number first, then each file column in file order, then MESSAGE
            // and PRODUCT_ID; ReadRowIntoDataTable relies on this order.
            newDataTable.Columns.Add(new DataColumn(FILE_ROW_NUMBER, typeof(int)));
            for (int i = 0; i < parser.ColumnCount; i++)
            {
                newDataTable.Columns.Add(new DataColumn(parser.GetColumnName(i)));
            }

            newDataTable.Columns.Add(new DataColumn(MESSAGE));
            newDataTable.Columns.Add(new DataColumn(PRODUCT_ID, typeof(string)));

            _resultsDataTable = newDataTable.AsDataView();
        }

        private void ReadRowIntoDataTable(GenericParsing.GenericParser parser)
        {
            DataRowView newRow = _resultsDataTable.AddNew();
            newRow[FILE_ROW_NUMBER] = parser.FileRowNumber;
            for (int i = 0; i < parser.ColumnCount; i++)
            {
                // Column 0 holds the row number, so file column i goes to table column i + 1; the
                // file's first column lands at index 1.
                newRow[i + 1] = parser[i];
            }
        }

        private void ProcesssDataTable()
        {
            foreach (DataRowView dr in this._resultsDataTable)
            {
                if (_stopUpdating.WaitOne(0))
                {
                    break;
                }

                ProcesssRow(dr);
                // EndEdit commits the row, including the MESSAGE and PRODUCT_ID cells ProcesssRow
                // just wrote.
                dr.EndEdit();
            }

            // Sorting by file row number shows the results in the file's order.
            this._resultsDataTable.Sort = FILE_ROW_NUMBER;
        }

        private void ProcesssRow(DataRowView dr)
        {
            nbrProcessed++;
            // Progress counts over all rows of the table, e.g. "Processing: 3/10" for the third of
            // ten rows.
            Message = new InfoMessageType("Processing: " + nbrProcessed + "/" + this._resultsDataTable.Count);

            string sku = GetSKU(dr);
            if (string.IsNullOrWhiteSpace(sku))
            {
                dr[MESSAGE] = "SKU must be entered";
                return;
            }

            DataTable dtProducts = DbManager.GetAllProductsBySKU(sku);
            // A null table counts as a database failure; the row is marked and the run goes on
            // with the next row.
            if (dtProducts == null)
            {
                dr[MESSAGE] = "Database error. Please try again later.";
                return;
            }
            if (dtProducts.Rows.Count == 0)
            {
                dr[MESSAGE] = "Skipping as no product with this SKU was found";
                return;
            }
            // Only a SKU found on exactly one product leads to an update; two matches give
            // "Skipping as 2 products with this SKU were found".
            if (dtProducts.Rows.Count > 1)
            {
                dr[MESSAGE] = "Skipping as " + dtProducts.Rows.Count + " products with this SKU were found";
                return;
            }

            long productID = Convert.ToInt64(dtProducts.Rows[0]["ProductID"]);
            // The ID is written before the edit, so a row that fails later still shows which
            // product it matched.
            dr[PRODUCT_ID] = productID.ToString();

            // Each row gets its own editor loaded with the stored product, so changes start from
            // the database values; the finally block closes it whatever the outcome.
            ProductEditorViewModel pevm = new ProductEditorViewModel(this, false);
            try
            {
                pevm.Initialize(productID, null);

                string errorMessage;
                bool isDataChanged = UpdateProductData(dr, pevm, out errorMessage);
                if (!string.IsNullOrWhiteSpace(errorMessage))
                {
                    dr[MESSAGE] = errorMessage;
                    return;
                }
                if (!isDataChanged)
                {
                    dr[MESSAGE] = "Product skipped as there was no change detected with the existing data of this product";
                    return;
                }

                AbstractMessageType msgType;
                long savedProductID = pevm.SaveProductData(false, null, null, null, out msgType);
                // A non-null message type from the save marks the row as failed with that
                // message's text; otherwise the returned ID replaces the one written above.
                if (msgType != null)
                {
                    dr[MESSAGE] = msgType.Content;
                    return;
                }
                dr[PRODUCT_ID] = savedProductID.ToString();
                dr[MESSAGE] = "Successful";
            }
            catch (Exception ex)
            {
                // An exception fails only this row.
                dr[MESSAGE] = ex.Message;
            }
            finally
            {
                pevm.CloseCommand.ExecuteInCallingThread(null);
            }
        }

        /// <summary>
        /// Applies the row to the product; returns whether any value changed. The first bad value
        /// sets errorMessage and leaves the rest of the row unread.
        /// </summary>
        private bool UpdateProductData(DataRowView dr, ProductEditorViewModel pevm, out string errorMessage)
        {
            errorMessage = string.Empty;
            bool isDataChanged = false;

            // The title has no _DELETE_ case: a blank cell keeps it, and any other differing value
            // replaces it.
            string title = GetTitle(dr);
            if (!string.IsNullOrWhiteSpace(title) && pevm.ProductTitle != title)
            {
                pevm.ProductTitle = title;
                isDataChanged = true;
            }

            string value;
            // Each text field goes through NewText; a non-null result is applied and counts as a
            // change.
            value = NewText(GetSubTitle(dr), pevm.SubTitle);
            if (value != null) { pevm.SubTitle = value; isDataChanged = true; }
            value = NewText(GetConditionDescription(dr), pevm.ConditionDescription);
            if (value != null) { pevm.ConditionDescription = value; isDataChanged = true; }
            value = NewText(GetStorageLocationBIN(dr), pevm.StorageLocationBin);
            if (value != null) { pevm.StorageLocationBin = value; isDataChanged = true; }
            value = NewText(GetUPC(dr), pevm.UPC);
            if (value != null) { pevm.UPC = value; isDataChanged = true; }
            value = NewText(GetISBN(dr), pevm.ISBN);
            if (value != null) { pevm.ISBN = value; isDataChanged = true; }
            value = NewText(GetISBN13(dr), pevm.ISBN_13);
            if (value != null) { pevm.ISBN_13 = value; isDataChanged = true; }
            value = NewText(GetEAN(dr), pevm.EAN);
            if (value != null) { pevm.EAN = value; isDataChanged = true; }
            value = NewText(GetBrand(dr), pevm.Brand);
            if (value != null) { pevm.Brand = value; isDataChanged = true; }
            value = NewText(GetMPN(dr), pevm.MPN);
            if (value != null) { pevm.MPN = value; isDataChanged = true; }
            value = NewText(GetASIN(dr), pevm.ASIN);
            if (value != null) { pevm.ASIN = value; isDataChanged = true; }
            value = NewText(GetMfg(dr), pevm.Mfg);
            if (value != null) { pevm.Mfg = value; isDataChanged = true; }

            // A bad lot size ends the row after the text fields were already applied to the
            // editor. Because false is returned with a message, ProcesssRow reports it and does
            // not save.
            int? lotSize = GetLotSize(dr, out errorMessage);
            if (!string.IsNullOrWhiteSpace(errorMessage))
            {
                return false;
            }
            if (lotSize.HasValue && pevm.LotSize != lotSize.Value)
            {
                pevm.LotSize = lotSize.Value;
                isDataChanged = true;
            }

            decimal? avgUnitCost = GetAverageUnitCost(dr, out errorMessage);
            if (!string.IsNullOrWhiteSpace(errorMessage))
            {
                return false;
            }
            if (avgUnitCost.HasValue)
            {
                // Unlike lot size, the cost also has a range check: a negative value ends the row
                // with an error.
                if (avgUnitCost.Value < 0)
                {
                    errorMessage = "Average unit cost cannot be negative.";
                    return false;
                }
                if (pevm.AverageUnitCost != avgUnitCost.Value)
                {
                    pevm.AverageUnitCost = avgUnitCost.Value;
                    isDataChanged = true;
                }
            }

            return isDataChanged;
        }

        /// <summary>
        /// The value a text field takes from its cell, or null when it stays as it is: a blank cell
        /// or an unchanged value keeps it, _DELETE_ clears it.
        /// </summary>
        private static string NewText(string cellValue, string currentValue)
        {
            // With a current value of Red: a blank cell gives null (kept), _DELETE_ gives an empty
            // string (cleared), Red gives null (unchanged) and Blue gives Blue. The comparison is
            // exact, so red would replace Red.
            if (string.IsNullOrWhiteSpace(cellValue))
            {
                return null;
            }
            if (cellValue == _DELETE_)
            {
                // Clearing an already blank field returns null, so it does not count as a change.
                return string.IsNullOrWhiteSpace(currentValue) ? null : string.Empty;
            }
            return currentValue == cellValue ? null : cellValue;
        }

        private bool ConfirmIfAllMandatoryColumnsExist(GenericParsing.GenericParser parser)
        {
            // Any one of the three column names is enough; GetColumnIndex returns -1 for a name
            // the header lacks.
            if (parser.GetColumnIndex(COL_NM_SKU) == -1 &&
                parser.GetColumnIndex(COL_NM_CUSTOM_LABEL) == -1 &&
                parser.GetColumnIndex(COL_NM_CUSTOMLABEL) == -1)
            {
                Message = new ErrorMessageType("The column SKU (or Custom Label) must be specified.");
                return false;
            }
            return true;
        }
        #endregion
    }
}
