/*
 * Import checks the file name, reads the whole file into one dictionary per data row keyed by
 * header, and takes the variation names from the headers. It changes the listing only after the
 * file has been read. It then adds missing names and values through the owning
 * VariationsViewModel. Each row is then matched to a variation in AvailableVariations by
 * FindVariation, and its data columns are written inside an edit. Every failure sets Message and
 * keeps the dialog open; only a fully matched import, or Cancel, sets CloseDialog.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using Common;
using Main.DataObject;
using Main.Helper;

namespace Main.ViewModel
{
    /// <summary>
    /// Reads variations from a CSV file laid out as the variations export writes it: every column
    /// other than SKU, Price, Quantity, QuantitySold, UnitCost, UnitsAvailable, EAN, ISBN, UPC,
    /// Comments and Thumbnail is a variation name. Names and values not yet in use are added to the
    /// listing, then each file row's SKU, price, quantity, unit cost, units available and product
    /// IDs go to the variation with its values. The dialog closes when the file has been read.
    /// </summary>
    public class GetCSVFileNameForImportOfVariationsViewModel : BaseViewModel
    {
        /// <summary>
        /// Matched with the default comparer, so case counts: a header written "sku" is not in this
        /// set and is taken as a variation name. Thumbnail, QuantitySold and Comments are excluded
        /// from names here but are not copied by DataColumns.
        /// </summary>
        private static readonly HashSet<string> NonVariationColumns = new HashSet<string>
        {
            VariationsViewModel.COLNM_THUMBNAIL, VariationsViewModel.COLNM_SKU, VariationsViewModel.COLNM_PRICE,
            VariationsViewModel.COLNM_QUANTITY, VariationsViewModel.COLNM_QUNATITY_SOLD, VariationsViewModel.COLNM_UNITCOST,
            VariationsViewModel.COLNM_UNITS_AVAILABLE, VariationsViewModel.COLNM_EAN, VariationsViewModel.COLNM_ISBN,
            VariationsViewModel.COLNM_UPC, VariationsViewModel.COLNM_COMMENTS
        };

        /// <summary>
        /// The columns whose values are copied from the file to the matching variation.
        /// </summary>
        private static readonly string[] DataColumns =
        {
            VariationsViewModel.COLNM_SKU, VariationsViewModel.COLNM_PRICE, VariationsViewModel.COLNM_QUANTITY,
            VariationsViewModel.COLNM_UNITCOST, VariationsViewModel.COLNM_UNITS_AVAILABLE, VariationsViewModel.COLNM_EAN,
            VariationsViewModel.COLNM_ISBN, VariationsViewModel.COLNM_UPC
        };

        /// <summary>
        /// Owner of the listing's variations; every name, value and row the import reads or changes
        /// goes through it.
        /// </summary>
        private readonly VariationsViewModel _variationsViewModel;

        private RelayCommand _importCommand;
        private RelayCommand _cancelCommand;
        private string _csvFilename;
        /// <summary>
        /// Set true by Cancel and by an import in which every row matched.
        /// </summary>
        private bool _closeDialog;

        public GetCSVFileNameForImportOfVariationsViewModel(VariationsViewModel variationsViewModel)
            : base(variationsViewModel)
        {
            this.Header = "Import Variations from CSV";
            _variationsViewModel = variationsViewModel;
        }

        #region Properties

        public RelayCommand ImportCommand
        {
            get
            {
                if (_importCommand == null)
                {
                    _importCommand = new RelayCommand(p => Import(), false);
                }
                return _importCommand;
            }
        }

        public RelayCommand CancelCommand
        {
            get
            {
                if (_cancelCommand == null)
                {
                    _cancelCommand = new RelayCommand(p => this.CloseDialog = true, false);
                }
                return _cancelCommand;
            }
        }

        public string CSVFilename
        {
            get { return _csvFilename; }
            set { SetNotifyingProperty(() => CSVFilename, ref _csvFilename, value); }
        }

        /// <summary>
        /// True closes the dialog.
        /// </summary>
        public bool CloseDialog
        {
            get { return _closeDialog; }
            set { SetNotifyingProperty(() => CloseDialog, ref _closeDialog, value); }
        }

        #endregion Properties

        private void Import()
        {
            // Both checks run before the file is opened, so a bad path leaves the listing
            // untouched.
            if (string.IsNullOrWhiteSpace(this.CSVFilename))
            {
                this.Message = new ErrorMessageType("Please enter or select the CSV file");
                return;
            }
            if (!File.Exists(this.CSVFilename))
            {
                this.Message = new ErrorMessageType("No such file");
                return;
            }

            // Rows keep the header text as key; variationNames keeps the non-data headers in
            // column order.
            List<Dictionary<string, string>> fileRows = new List<Dictionary<string, string>>();
            List<string> variationNames = new List<string>();
            try
            {
                using (GenericParsing.GenericParser parser = new GenericParsing.GenericParser())
                {
                    parser.SetDataSource(this.CSVFilename, Encoding.UTF8);
                    parser.ColumnDelimiter = ',';
                    parser.FirstRowHasHeader = true;
                    parser.TextQualifier = '"';
                    parser.FirstRowSetsExpectedColumnCount = true;
                    parser.TrimResults = true;

                    while (parser.Read())
                    {
                        // Headers are read once, on the first data row. A file with only a header
                        // row leaves variationNames empty and ends at the check below.
                        if (fileRows.Count == 0)
                        {
                            for (int i = 0; i < parser.ColumnCount; i++)
                            {
                                string columnName = parser.GetColumnName(i);
                                if (!NonVariationColumns.Contains(columnName))
                                {
                                    variationNames.Add(columnName);
                                }
                            }
                        }
                        Dictionary<string, string> fileRow = new Dictionary<string, string>();
                        for (int i = 0; i < parser.ColumnCount; i++)
                        {
                            // A header that repeats keeps only its last column's value, since the
                            // indexer overwrites the earlier entry.
                            fileRow[parser.GetColumnName(i)] = parser[i];
                        }
                        fileRows.Add(fileRow);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any read error ends here, before any name or value has been added to the
                // listing.
                this.Message = new ErrorMessageType(ex.Message);
                return;
            }

            if (variationNames.Count == 0)
            {
                this.Message = new ErrorMessageType("The file names no variation: every column other than SKU, Price, Quantity, UnitCost, UnitsAvailable, EAN, ISBN and UPC is taken as a variation name.");
                return;
            }

            // Names first, then the values each row uses; every value added rebuilds the set of
            // variations.
            foreach (string variationName in variationNames)
            {
                // Looked up again after adding, because AddVariationName creates the object that
                // holds the values.
                if (_variationsViewModel.FindItemSpecificsDataObjectByName(variationName) == null)
                {
                    _variationsViewModel.AddVariationName(variationName);
                }
                ItemSpecificsDOType isdo = _variationsViewModel.FindItemSpecificsDataObjectByName(variationName);
                foreach (Dictionary<string, string> fileRow in fileRows)
                {
                    string value = fileRow[variationName];
                    // Blank cells add nothing, and a value already present is skipped. Rows with
                    // Color Red, Red and Blue add Red once and Blue once.
                    if (!string.IsNullOrWhiteSpace(value) && !isdo.CurrentValues.Contains(value))
                    {
                        _variationsViewModel.AddVariationValue(isdo, value);
                    }
                }
            }

            int nbrNotFound = 0;
            int fileRowNumber = 1;
            foreach (Dictionary<string, string> fileRow in fileRows)
            {
                fileRowNumber++;
                DataRowView drvVariation = FindVariation(fileRow, variationNames);
                if (drvVariation == null)
                {
                    nbrNotFound++;
                    continue;
                }
                drvVariation.BeginEdit();
                foreach (string columnName in DataColumns)
                {
                    string value;
                    // A blank cell or a missing column leaves the variation's current value as it
                    // is.
                    if (fileRow.TryGetValue(columnName, out value) && !string.IsNullOrWhiteSpace(value))
                    {
                        try
                        {
                            // The row's column types convert the text. Text that can't convert,
                            // such as "abc" for Price, raises ArgumentException.
                            drvVariation[columnName] = value;
                        }
                        catch (ArgumentException)
                        {
                            // Only this row's pending changes are dropped; rows already ended keep
                            // theirs and the remaining rows are not read.
                            drvVariation.CancelEdit();
                            this.Message = new ErrorMessageType("File row " + fileRowNumber + ": '" + value + "' is not a valid " + columnName + ".");
                            return;
                        }
                    }
                }
                drvVariation.EndEdit();
            }

            // Matched rows have been updated already; the dialog stays open so the count can be
            // seen.
            if (nbrNotFound > 0)
            {
                this.Message = new ErrorMessageType(nbrNotFound + " of " + fileRows.Count + " rows name no variation: each row needs a value for every variation name.");
                return;
            }
            this.CloseDialog = true;
        }

        /// <summary>
        /// Returns the first variation whose column for every variation name equals the file's text
        /// exactly, or null. A cell holding DBNull reads as null and never equals file text. A
        /// table without one of the name columns matches nothing. Example: Color Red, Size M
        /// matches only the row holding Red and M.
        /// </summary>
        private DataRowView FindVariation(Dictionary<string, string> fileRow, List<string> variationNames)
        {
            foreach (DataRowView drv in _variationsViewModel.AvailableVariations)
            {
                bool isMatch = true;
                foreach (string variationName in variationNames)
                {
                    if (!drv.Row.Table.Columns.Contains(variationName) || (drv[variationName] as string) != fileRow[variationName])
                    {
                        isMatch = false;
                        break;
                    }
                }
                if (isMatch)
                {
                    return drv;
                }
            }
            return null;
        }
    }
}
