/*
 * Imports products from one sheet of an Excel file through ImportUsingExcel, then saves them to
 * the database one at a time. Progress goes out through Message. A run is started by
 * SaveProductsCommand and can be halted by StopCommand, which signals a ManualResetEvent, or by
 * application shutdown; both are checked before each save. When the loop ends, the importer's
 * per-row errors are published in ListOfImportErrors. The three button properties are linked, so
 * showing Stop hides Save and the other way round.
 */
using System;
using Common;
using Main.Helper;
using ShopifyShared.Utils;
using System.Threading;
using System.Collections.Generic;
using ShopifyShared.Model;

namespace Main.ViewModel
{
    public class CreateShopifyProductsUsingExcelViewModel : BaseViewModel
    {
        #region Private Declarations
        private RelayCommand _saveProductsCommand;
        private RelayCommand _stopCommand;

        private bool _isSaveProductsButtonVisible = true;
        private bool _isStopButtonVisible;
        private bool _isStopButtonEnabled;

        /// <summary>
        /// Set by Stop and cleared at the start of each run; CreateProducts tests it before every
        /// save.
        /// </summary>
        ManualResetEvent _stopUpdating = new ManualResetEvent(false);

        /// <summary>
        /// Filled from the importer's ErrorMessageByRowIndex after each run that completes without
        /// an exception.
        /// </summary>
        Dictionary<int, string> listOfImportErrors;
        Queue<ImportErrorData> QueueOfImportErrors = new Queue<ImportErrorData>();

        string strFile;
        string sheetName;
        #endregion
        #region Public Declarations
        public RelayCommand SaveProductsCommand
        {
            get
            {
                if (_saveProductsCommand == null)
                {
                    _saveProductsCommand = new RelayCommand(param => this.CreateProducts(), false);
                }
                return _saveProductsCommand;
            }
        }

        public RelayCommand StopCommand
        {
            get
            {
                if (_stopCommand == null)
                {
                    _stopCommand = new RelayCommand(param => this.Stop(), false);
                }
                return _stopCommand;
            }
        }

        public string ExcelFilename
        {
            get { return strFile; }
            set
            {
                SetNotifyingProperty(() => ExcelFilename, ref strFile, value);
            }
        }

        public string ExcelSheetname
        {
            get { return sheetName; }
            set
            {
                SetNotifyingProperty(() => ExcelSheetname, ref sheetName, value);
            }
        }

        public bool IsSaveProductsButtonVisible
        {
            get { return _isSaveProductsButtonVisible; }
            set
            {
                // The equality check skips repeat notifications and ends the calls between the two
                // visibility setters. Showing Save hides Stop, but hiding Save does not show Stop.
                if (_isSaveProductsButtonVisible == value)
                    return;

                SetNotifyingProperty(() => IsSaveProductsButtonVisible, ref _isSaveProductsButtonVisible, value);
                if (value)
                {
                    IsStopButtonVisible = !value;
                }
            }
        }

        public bool IsStopButtonVisible
        {
            get { return _isStopButtonVisible; }
            set
            {
                if (_isStopButtonVisible == value)
                    return;

                SetNotifyingProperty(() => IsStopButtonVisible, ref _isStopButtonVisible, value);
                // Showing Stop also enables it again, since Stop() disables the button after a
                // click.
                if (value)
                {
                    IsSaveProductsButtonVisible = !value;
                    IsStopButtonEnabled = true;
                }
            }
        }

        public bool IsStopButtonEnabled
        {
            get { return _isStopButtonEnabled; }
            set
            {
                SetNotifyingProperty(() => IsStopButtonEnabled, ref _isStopButtonEnabled, value);
            }
        }

        public Dictionary<int, string> ListOfImportErrors
        {
            get { return listOfImportErrors; }
            set
            {
                SetNotifyingProperty(() => ListOfImportErrors, ref listOfImportErrors, value);
            }
        }
        #endregion
        #region Constructor

        public CreateShopifyProductsUsingExcelViewModel(BaseViewModel owner)
            : base(owner)
        {
            Header = "Create Shopify Products";
        }
        #endregion

        #region Methods

        /// <summary>
        /// Runs the Excel import, then saves each product and reports a running count. The final
        /// message depends on whether every product was saved.
        /// </summary>
        private void CreateProducts()
        {
            Message = null;
            // Clears any stop signal left from an earlier run; without this, a second run would
            // break before its first save.
            _stopUpdating.Reset();
            ImportUsingExcel impExcel = new ImportUsingExcel();

            try
            {
                List<ShopifyProduct> lstShopifyProduct = impExcel.Import(strFile, sheetName);

                Message = new InfoMessageType("Saving in database. Please standby...");
                int savedProductCount = 0;
                int currentProductCount = 0;
                foreach (ShopifyProduct product in lstShopifyProduct)
                {
                    // WaitOne(0) only tests the event and does not wait. A stop or shutdown is
                    // therefore noticed before the next product, and a save already under way
                    // finishes first.
                    if (MainWindowViewModel.ShutdownInitiated || _stopUpdating.WaitOne(0))
                        break;

                    DbManager.SaveShopifyProduct(product);
                    savedProductCount++;

                    currentProductCount++;
                    Message = new InfoMessageType(string.Format("Saved {0}/{1}",currentProductCount, lstShopifyProduct.Count));

                }

                ListOfImportErrors = impExcel.ErrorMessageByRowIndex;

                // Both counters rise together, so the count falls short only when the loop broke
                // early. With 10 products stopped after 4, the last progress shown is "Saved
                // 4/10", followed by the stopped message.
                if(savedProductCount < lstShopifyProduct.Count)
                {
                    Message = new InfoMessageType("File imported stopped. Number of errors found: " + impExcel.ErrorMessageByRowIndex.Count);
                }
                else
                {
                    Message = new InfoMessageType("File imported completed. Number of errors found: " + impExcel.ErrorMessageByRowIndex.Count);
                }
            }
            catch (Exception ex)
            {
                // An exception from Import or from a save ends the run with its text, and
                // ListOfImportErrors keeps its earlier value.
                Message = new ErrorMessageType(ex.Message);
            }
        }

        /// <summary>
        /// Signals the running import to stop at its next check and disables the Stop button.
        /// </summary>
        private void Stop()
        {
            _stopUpdating.Set();
            IsStopButtonEnabled = false;
        }

        #endregion
    }
}
