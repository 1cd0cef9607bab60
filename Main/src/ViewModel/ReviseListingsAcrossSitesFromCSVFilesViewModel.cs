/*
 * For each row of a base-price CSV file, finds every Active listing with the row's SKU and revises
 * it through a hidden listing editor. The new price is the base price times the exchange rate of
 * the listing's own currency, and the quantity is set when the row gives one. The exchange rates
 * file is read in full first into a dictionary keyed by upper-case currency, and any bad row there
 * stops the run before anything is revised. Each rejected row and each listing tried becomes a row
 * of a results table shown at the end, and the final message counts the failures. The command runs
 * the work on a thread-pool task, and a shutdown stops it between CSV rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Threading.Tasks;
using Common;
using GenericParsing;
using Main.Helper;

namespace Main.ViewModel
{
    /// <summary>
    /// Revises, on every site it is listed on, the Active listings of each SKU of a CSV file: the
    /// file gives the price in a base currency ("Base Price", optionally "Quantity"), and a second
    /// file gives the exchange rate ("Exchange Rate") of each currency ("Currency"). Each listing
    /// gets the base price times the rate of its own currency.
    /// </summary>
    public class ReviseListingsAcrossSitesFromCSVFilesViewModel : CSVFileViewModel
    {
        #region Constants
        /// <summary>
        /// Result table column names; all result columns are typed as string.
        /// </summary>
        private const string RESULT_COL_SKU = "SKU";
        private const string RESULT_COL_SITE = "Site";
        private const string RESULT_COL_EBAY_ID = "eBay ID";
        private const string RESULT_COL_CURRENCY = "Currency";
        private const string RESULT_COL_PRICE = "Price";
        private const string RESULT_COL_MESSAGE = "Message";
        #endregion

        #region Fields
        private string _exchangeRatesCSVFilename;
        private RelayCommand _reviseListingsCommand;
        #endregion

        #region Constructor
        public ReviseListingsAcrossSitesFromCSVFilesViewModel(BaseViewModel owner = null)
            : base(owner)
        {
            Header = "Revise Listings Across Sites";
            ViewTitle = "Revise listings on all sites from a CSV file of base prices and a CSV file of exchange rates";
            sampleFileName = "ReviseListingsAcrossSites.csv";
            CSVSelected = true;
            // Fields enclosed in double quotes may contain the delimiter.
            TextQualifier = '"';
        }
        #endregion

        #region Properties
        public string ExchangeRatesCSVFilename
        {
            get { return _exchangeRatesCSVFilename; }
            set { SetNotifyingProperty(() => ExchangeRatesCSVFilename, ref _exchangeRatesCSVFilename, value); }
        }
        #endregion

        #region Commands
        public RelayCommand ReviseListingsCommand
        {
            get
            {
                if (_reviseListingsCommand == null)
                {
                    // The whole revision runs off the UI thread; no can-execute check is given to
                    // the command.
                    _reviseListingsCommand = new RelayCommand(param => Task.Run(() => ReviseListings()));
                }
                return _reviseListingsCommand;
            }
        }
        #endregion

        #region Methods
        private void ReviseListings()
        {
            // Hides the previous results until this run has finished.
            IsResultsDataTableVisible = false;
            if (string.IsNullOrWhiteSpace(CSVFilename) || !File.Exists(CSVFilename))
            {
                Message = new ErrorMessageType("Please select the CSV file of base prices.");
                return;
            }
            if (string.IsNullOrWhiteSpace(ExchangeRatesCSVFilename) || !File.Exists(ExchangeRatesCSVFilename))
            {
                Message = new ErrorMessageType("Please select the CSV file of exchange rates.");
                return;
            }

            string errorMessage;
            // Rates are read before any listing is touched, so a wrong rates file revises nothing.
            Dictionary<string, decimal> exchangeRates = ReadExchangeRates(out errorMessage);
            if (exchangeRates == null)
            {
                Message = new ErrorMessageType(errorMessage);
                return;
            }

            DataTable dtResults = new DataTable();
            foreach (string column in new[] { RESULT_COL_SKU, RESULT_COL_SITE, RESULT_COL_EBAY_ID, RESULT_COL_CURRENCY, RESULT_COL_PRICE, RESULT_COL_MESSAGE })
            {
                dtResults.Columns.Add(column, typeof(string));
            }

            int nbrOfRows = 0;
            int nbrInError = 0;
            using (GenericParser parser = new GenericParser())
            {
                SetParserProperties(parser);
                while (parser.Read())
                {
                    // Checked once per CSV row, so a shutdown lets the listings of the current row
                    // finish.
                    if (MainWindowViewModel.ShutdownInitiated)
                    {
                        break;
                    }
                    nbrOfRows++;
                    Message = new InfoMessageType("Revising the listings of row " + nbrOfRows + ". Please stand by...");

                    string sku = GetSKU(parser);
                    // The base price is checked first, and the quantity is read only when the base
                    // price raised no error, so at most one parse error is reported per row.
                    decimal? basePrice = GetBasePrice(parser, out errorMessage);
                    int? quantity = null;
                    if (string.IsNullOrWhiteSpace(errorMessage))
                    {
                        quantity = GetValueAsInt(parser, COL_NM_QUANTITY, out errorMessage);
                    }
                    // The missing-value check runs only when parsing gave no error; for example, a
                    // blank SKU with a valid price gives "SKU and Base Price must be given.".
                    if (string.IsNullOrWhiteSpace(errorMessage) && (string.IsNullOrWhiteSpace(sku) || basePrice == null))
                    {
                        errorMessage = "SKU and Base Price must be given.";
                    }
                    if (!string.IsNullOrWhiteSpace(errorMessage))
                    {
                        // A rejected row adds one result row holding only its SKU and message, and
                        // counts as one error.
                        dtResults.Rows.Add(sku, null, null, null, null, errorMessage);
                        nbrInError++;
                        continue;
                    }

                    DataTable dtListings = DbManager.FindAllActiveListingsByProductSKU(sku);
                    if (dtListings == null || dtListings.Rows.Count == 0)
                    {
                        dtResults.Rows.Add(sku, null, null, null, null, "No Active listing has this SKU.");
                        nbrInError++;
                        continue;
                    }
                    // One CSV row yields one result row per Active listing of the SKU, which can
                    // mean several sites.
                    foreach (DataRow drListing in dtListings.Rows)
                    {
                        string message = ReviseListing(drListing, basePrice.Value, quantity, exchangeRates, out string currency, out double? price);
                        dtResults.Rows.Add(sku, drListing["Site"] as string, drListing["eBayItemID"] as string, currency,
                            price.HasValue ? price.Value.ToString("0.00") : null, message ?? "Revised successfully");
                        if (message != null)
                        {
                            nbrInError++;
                        }
                    }
                }
            }

            ResultsDataTable = dtResults.AsDataView();
            IsResultsDataTableVisible = true;
            // The count mixes rejected CSV rows and listings that failed.
            Message = nbrInError == 0
                ? (AbstractMessageType)new InfoMessageType("All listings revised.")
                : new ErrorMessageType(nbrInError + " listings or rows could not be revised. Please see the Message column.");
        }

        /// <summary>
        /// Revises one listing with the base price in its currency; the error, or null.
        /// </summary>
        private string ReviseListing(DataRow drListing, decimal basePrice, int? quantity, Dictionary<string, decimal> exchangeRates,
            out string currency, out double? price)
        {
            price = null;
            // The currency is upper-cased for the lookup, so "eur" on a listing finds the key
            // "EUR".
            currency = drListing["Currency"] as string;
            if (string.IsNullOrWhiteSpace(currency) || !exchangeRates.ContainsKey(currency.ToUpperInvariant()))
            {
                return "No exchange rate is given for the listing's currency.";
            }
            // Rounded in decimal before the conversion to double; Math.Round rounds halves to even
            // by default, so base 10.00 × rate 1.2345 = 12.345 gives 12.34.
            price = Convert.ToDouble(Math.Round(basePrice * exchangeRates[currency.ToUpperInvariant()], 2));

            // Created only after the currency check, so the early return above has nothing to
            // close.
            CreateListingViewModel createListingViewModel = new CreateListingViewModel(this);
            try
            {
                // Loads the stored listing with this ListingID into the editor in revise mode.
                createListingViewModel.Initialize(ListingModesEnum.Revise, false, Convert.ToInt64(drListing["ListingID"]));
                // Fixed-price listings take the new price as FixedPrice; all others take it as
                // StartPrice.
                if (createListingViewModel.SelectFormatAndPricingViewModelObj.IsFixedPrice)
                {
                    createListingViewModel.SelectFormatAndPricingViewModelObj.FixedPrice = price;
                }
                else
                {
                    createListingViewModel.SelectFormatAndPricingViewModelObj.StartPrice = price;
                }
                if (quantity.HasValue)
                {
                    createListingViewModel.SelectFormatAndPricingViewModelObj.Quantity = quantity.Value;
                }
                long listingID;
                if (createListingViewModel.SubmitListingOrTemplate(out listingID, true, true))
                {
                    return null;
                }
                // The error comes from the submission results first, then from the editor's own
                // message, then from a generic text.
                string errorMessage = createListingViewModel.CreateListingSubmissionResultsViewModelObj.MessageCollection.GetFirstErrorMessage;
                if (string.IsNullOrWhiteSpace(errorMessage) && createListingViewModel.Message != null)
                {
                    errorMessage = createListingViewModel.Message.Content;
                }
                return string.IsNullOrWhiteSpace(errorMessage) ? "An unknown error occurred during Revise" : errorMessage;
            }
            catch (Exception exc)
            {
                // An exception becomes the message for this listing only, so the remaining
                // listings are still revised.
                return exc.Message;
            }
            finally
            {
                // Closes the editor on every path out of the try, including the success return.
                createListingViewModel.CloseCommand.ExecuteInCallingThread(null);
            }
        }

        /// <summary>
        /// Reads the rate of each currency (upper case) from the exchange rates file; null, with the
        /// reason, when a row is wrong.
        /// </summary>
        private Dictionary<string, decimal> ReadExchangeRates(out string errorMessage)
        {
            errorMessage = null;
            Dictionary<string, decimal> exchangeRates = new Dictionary<string, decimal>();
            using (GenericParser parser = new GenericParser())
            {
                SetParserProperties(parser);
                // Falls back to ASCII when no encoding is selected.
                parser.SetDataSource(ExchangeRatesCSVFilename, SelectedEncoding == null ? System.Text.Encoding.ASCII : SelectedEncoding.GetEncoding());
                int row = 0;
                while (parser.Read())
                {
                    row++;
                    string currency = GetCurrency(parser);
                    // Any error from reading the rate is replaced by the row-level message below.
                    decimal? rate = GetExchangeRate(parser, out errorMessage);
                    // Any row missing a currency, or with an unparsable, missing, zero or negative
                    // rate, aborts the whole read; for example, row 3 with rate 0 gives "Row 3 of
                    // the exchange rates file must give a Currency and a positive Exchange Rate.".
                    if (!string.IsNullOrWhiteSpace(errorMessage) || string.IsNullOrWhiteSpace(currency) || rate == null || rate <= 0)
                    {
                        errorMessage = "Row " + row + " of the exchange rates file must give a Currency and a positive Exchange Rate.";
                        return null;
                    }
                    // Keys are trimmed and upper-cased to match the lookup in ReviseListing; a
                    // currency given twice keeps its last rate.
                    exchangeRates[currency.Trim().ToUpperInvariant()] = rate.Value;
                }
            }
            // A file with no data rows is rejected in the same way as a wrong row.
            if (exchangeRates.Count == 0)
            {
                errorMessage = "The exchange rates file gives no rates.";
                return null;
            }
            return exchangeRates;
        }
        #endregion
    }
}
