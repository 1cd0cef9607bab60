/*
 * Runs an order import for chosen seller accounts from a screen model: the constructor loads every
 * seller account and selects all of them, and three mutually exclusive mode flags choose between
 * one order ID, no date range or a date range. ImportOrders validates the inputs, disables the
 * command through _canExecute, then starts a background worker; DoWork calls
 * ImportOrdersUseCaseHandler and stores its response in _useCaseResponse. RunWorkerCompleted
 * re-enables the command and turns that response into an info or error message. In background mode
 * the model removes itself right after the worker starts, and it passes null instead of itself to
 * the handler.
 */
using Main.Helper;
using Common;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Input;

using Main.UseCaseHandlers;

namespace Main.ViewModel
{
    public class ImportOrdersViewModel : BaseViewModel
    {
        private RelayCommand _importOrdersCommand;
        public RelayCommand ImportOrdersCommand
        {
            get
            {
                // The command is built on first access and reused after that; CanImportOrders,
                // which reads _canExecute, decides whether it can run.
                if (_importOrdersCommand == null)
                {
                    _importOrdersCommand = new RelayCommand(a => ImportOrders(), a => CanImportOrders(), false);
                }
                return _importOrdersCommand;
            }
        }

        public string[] ListOfSellerAccounts { get; set; }
        /// <summary>
        /// The constructor puts every account name in here, so all accounts start out selected.
        /// </summary>
        public List<string> ListOfSellerAccountsSelected { get; set; }

        public bool ForceRefresh { get; set; }

        private bool _isBackground;
        public bool IsBackground
        {
            get
            {
                return _isBackground;
            }
            set
            {
                if (_isBackground != value)
                {
                    _isBackground = value;
                    // The two flags mirror each other, and the inequality guard ends the mutual
                    // recursion: setting IsBackground to true sets IsForeground to false, which
                    // sets IsBackground to true again, and that call finds no change and returns.
                    IsForeground = !value;
                    OnPropertyChanged("IsBackground");
                }
            }
        }

        private bool _isForeground;
        public bool IsForeground
        {
            get
            {
                return _isForeground;
            }
            set
            {
                if (_isForeground != value)
                {
                    _isForeground = value;
                    IsBackground = !value;
                    OnPropertyChanged("IsForeground");
                }
            }
        }

        private bool _isUsingSpecificOrder;
        public bool IsUsingSpecificOrder
        {
            get
            {
                return _isUsingSpecificOrder;
            }
            set
            {
                // This setter has no change check of its own. Turning on any of the three mode
                // flags turns the other two off, but turning one off never turns another on, so
                // all three can end up false.
                SetNotifyingProperty(() => IsUsingSpecificOrder, ref _isUsingSpecificOrder, value);
                if (value)
                {
                    IsUsingNoDateRange = false;
                    IsUsingDateRange = false;
                }
            }
        }

        private bool _isUsingNoDateRange;
        public bool IsUsingNoDateRange
        {
            get
            {
                return _isUsingNoDateRange;
            }
            set
            {
                if (_isUsingNoDateRange != value)
                {
                    _isUsingNoDateRange = value;
                    OnPropertyChanged("IsUsingNoDateRange");
                    if (value)
                    {
                        IsUsingSpecificOrder = false;
                        IsUsingDateRange = false;
                    }
                }
            }
        }

        private bool _isUsingDateRange;
        public bool IsUsingDateRange
        {
            get
            {
                return _isUsingDateRange;
            }
            set
            {
                if (_isUsingDateRange != value)
                {
                    _isUsingDateRange = value;
                    OnPropertyChanged("IsUsingDateRange");
                    if (value)
                    {
                        IsUsingSpecificOrder = false;
                        IsUsingNoDateRange = false;
                    }
                }
            }
        }

        public string OrderID { get; set; }
        public DateTime? StartDate { get; set; }
        public DateTime? EndDate { get; set; }

        private DataTable _dtSellerAccounts;

        /// <summary>
        /// This is false from the start of an import until RunWorkerCompleted, so the command
        /// cannot be started twice at once.
        /// </summary>
        private bool _canExecute = true;

        /// <summary>
        /// DoWork writes this on the worker and RunWorkerCompleted reads it, so it is cleared
        /// before each run to keep an earlier result from being shown.
        /// </summary>
        private UseCaseResponseType _useCaseResponse;

        public ImportOrdersViewModel(BaseViewModel owner) : base(owner)
        {
            Header = "Import Orders";

            _dtSellerAccounts = DbManager.GetAllSellerAccounts(false, null, null);
            ListOfSellerAccounts = new string[_dtSellerAccounts.Rows.Count];
            ListOfSellerAccountsSelected = new List<string>();
            int i = 0;
            // i follows the row order, so both lists keep the order of the table.
            foreach (DataRow row in _dtSellerAccounts.Rows)
            {
                string accountName = Convert.ToString(row["UserID"]);
                ListOfSellerAccounts[i++] = accountName;
                ListOfSellerAccountsSelected.Add(accountName);
            }

            ForceRefresh = false;
            // The screen opens in no-date-range mode and in the foreground.
            IsUsingNoDateRange = true;
            IsForeground = true;
        }

        private void ImportOrders()
        {
            // If validation fails, the method returns before _canExecute changes, so the command
            // stays enabled.
            if (!ValidateInputs()) return;

            _useCaseResponse = null;
            _canExecute = false;

            var backgroundWorker = CreateBackgroundWorker();
            backgroundWorker.RunWorkerAsync(this);
            if (IsBackground)
            {
                MainWindowViewModel.Instance.Message = new InfoMessageType("Initiated background import of orders for all selected eBay account(s)");
                BaseViewModel.RemoveViewModel(this);
            }

            // Makes the command system query CanImportOrders again, so the command turns disabled
            // straight away.
            CommandManager.InvalidateRequerySuggested();
        }

        private bool CanImportOrders()
        {
            return _canExecute;
        }

        private bool ValidateInputs()
        {
            Message = null;

            // The checks run in order and stop at the first failure, so only one error message is
            // shown at a time.
            if (IsUsingSpecificOrder && string.IsNullOrWhiteSpace(OrderID))
            {
                Message = new ErrorMessageType("Order ID must be entered");
                return false;
            }

            if (ListOfSellerAccountsSelected == null || ListOfSellerAccountsSelected.Count == 0)
            {
                Message = new ErrorMessageType("At least one seller account must be selected");
                return false;
            }

            // This is a lifted comparison, so it is false if either date is null and such input
            // passes. A start on the 10th with an end on the 5th fails the check.
            if (IsUsingDateRange && EndDate < StartDate)
            {
                Message = new ErrorMessageType("End date cannot be earlier than Start date");
                return false;
            }

            return true;
        }

        protected override void DoWork(object sender, DoWorkEventArgs e)
        {
            ImportOrdersUseCaseHandler useCaseHandler = new ImportOrdersUseCaseHandler();
            if (IsUsingSpecificOrder)
            {
                // Only OrderID is used here; the account selection and the dates are not passed.
                _useCaseResponse = useCaseHandler.ImportOrder(OrderID, IsBackground ? null : this);
            }
            else
            {
                _useCaseResponse = useCaseHandler.ImportOrders(ListOfSellerAccountsSelected, IsUsingDateRange,
                    StartDate, EndDate, ForceRefresh, false, IsBackground? null : this);
            }
        }

        protected override void RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            base.RunWorkerCompleted(sender, e);
            _canExecute = true;

            // If DoWork ended without setting a response, for example because it threw, no message
            // is set here.
            if (_useCaseResponse != null)
            {
                if (_useCaseResponse.IsSuccessful())
                {
                    Message = new InfoMessageType("Orders successfully imported for all selected accounts.");
                }
                else
                {
                    Message = new ErrorMessageType(_useCaseResponse.GetFirstErrorMessage);
                }
            }
        }
    }
}
