/*
 * Lets the user pick seller accounts and a date range, then runs RefreshAccountUseCaseHandler on a
 * BackgroundWorker and reports the outcome as a Message. RefreshAccount validates the dates,
 * disables the command through _canExecute, starts the worker and, in background mode, posts a
 * notice to the main window and removes this view model. DoWork stretches EndDate to the end of
 * its day, calls the handler and leaves the response in _useCaseResponse. RunWorkerCompleted reads
 * that field, re-enables the command and replaces it. IsBackground and IsForeground are kept as
 * opposite values of one choice.
 */
using Common;
using Main.Helper;
using Main.View;
using System;
using System.Collections.Generic;
using System.Data;
using System.ComponentModel;
using Main.UseCaseHandlers;
using System.Windows.Input;

namespace Main.ViewModel
{
    public class RefreshAccountViewModel : BaseViewModel
    {
        /// <summary>
        /// Built lazily by the getter. Setting it to null makes the next read create a fresh
        /// command.
        /// </summary>
        private RelayCommand _refreshAccountCommand;
        private bool _isBackground = false;
        private bool _isForeground = false;
        /// <summary>
        /// Backs CanExecute. It is false from the start of a run until RunWorkerCompleted, so a
        /// second refresh can't be started while one is running.
        /// </summary>
        private bool _canExecute = true;
        private DataTable _dtSellerAccounts;
        /// <summary>
        /// DoWork writes this and RunWorkerCompleted reads it. RefreshAccount resets it to null
        /// before each run, so a result from an earlier run can't be reported again.
        /// </summary>
        private UseCaseResponseType _useCaseResponse;

        public RelayCommand RefreshAccountCommand
        {
            get
            {
                if (_refreshAccountCommand == null)
                {
                    _refreshAccountCommand = new RelayCommand(p1 => RefreshAccount(), p2 => CanRefreshAccount(), catch_exceptions: false);
                }
                return _refreshAccountCommand;
            }
            set
            {
                _refreshAccountCommand = value;
                // Raising the change makes bindings re-read the property. After RunWorkerCompleted
                // assigns null, that read builds a new RelayCommand whose CanExecute is evaluated
                // afresh.
                OnPropertyChanged("RefreshAccountCommand");
            }
        }

        public string[] ListOfSellerAccounts { get; set; }
        public List<string> ListOfSellerAccountsSelected { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }

        public bool IsBackground
        {
            get { return _isBackground; }
            set
            {
                // This guard ends the mutual recursion with IsForeground. Setting true stores it
                // and sets IsForeground false, whose setter sets IsBackground true again; that
                // value now matches, so the chain stops.
                if (_isBackground != value)
                {
                    _isBackground = value;
                    IsForeground = !value;
                    OnPropertyChanged("IsBackground");
                }
            }
        }

        public bool IsForeground
        {
            get { return _isForeground; }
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

        public RefreshAccountViewModel(BaseViewModel owner)
            : base(owner)
        {
            Header = "Refresh eBay fees";
            // Each returned account is both listed and pre-selected, so by default the refresh
            // covers all of them.
            _dtSellerAccounts = DbManager.GetAllSellerAccounts(false, null, null);
            ListOfSellerAccounts = new string[_dtSellerAccounts.Rows.Count];
            ListOfSellerAccountsSelected = new List<string>();
            int idx = 0;
            foreach (DataRow row in _dtSellerAccounts.Rows)
            {
                string userID = Convert.ToString(row["UserID"]);
                ListOfSellerAccounts[idx++] = userID;
                ListOfSellerAccountsSelected.Add(userID);
            }
            // Both flags start false. This stores _isForeground true, and the nested IsBackground
            // = false matches the current value and does nothing.
            IsForeground = true;
            EndDate = DateTime.UtcNow;
            StartDate = EndDate.AddDays(-120);
        }

        private void RefreshAccount()
        {
            if (!ValidateInputs()) return;
            _useCaseResponse = null;
            _canExecute = false;
            // Asks WPF to re-query CanExecute at once, so the bound control disables before the
            // worker starts.
            CommandManager.InvalidateRequerySuggested();
            BackgroundWorker bw = CreateBackgroundWorker();
            bw.RunWorkerAsync(this);
            if (IsBackground)
            {
                MainWindowViewModel.Instance.Message = new InfoMessageType("Initiated background Refresh of Accounts for all selected eBay account(s)");
                RemoveViewModel(this);
            }
        }

        private bool CanRefreshAccount()
        {
            return (_canExecute);
        }

        protected override void DoWork(object sender, DoWorkEventArgs e)
        {
            // Treats EndDate as a whole day: midnight of day D becomes 23:59:59 of D. The default
            // EndDate of "now" would land in the next day, so the clamp below pulls it back to the
            // current UTC time.
            EndDate = EndDate.AddDays(1).AddSeconds(-1);
            if (EndDate > DateTime.UtcNow)
            {
                EndDate = DateTime.UtcNow;
            }
            RefreshAccountUseCaseHandler handler = new RefreshAccountUseCaseHandler();
            // In foreground mode this view model is passed to the handler. In background mode null
            // is passed, because RefreshAccount has already called RemoveViewModel on it.
            _useCaseResponse = handler.RefreshAccount(ListOfSellerAccountsSelected, StartDate, EndDate,
                IsBackground ? null : this);
        }

        protected override void RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            base.RunWorkerCompleted(sender, e);
            _canExecute = true;
            // A null response means DoWork never assigned one, for example because the handler
            // threw. e.Error then supplies the text, with a generic message as the fallback.
            if (_useCaseResponse == null)
            {
                Message = new ErrorMessageType(e.Error != null ? e.Error.Message : "Refresh eBay fees failed.");
            }
            else if (_useCaseResponse.IsSuccessful())
            {
                Message = new InfoMessageType("Refresh eBay fees successfully completed.");
            }
            else
            {
                Message = new ErrorMessageType(_useCaseResponse.GetFirstErrorMessage);
            }
            // Dropping the command forces the view to bind a new one.
            RefreshAccountCommand = null;
        }

        private bool ValidateInputs()
        {
            // The checks run in order and stop at the first failure, which becomes the shown
            // message. Equal start and end dates pass.
            if (EndDate < StartDate)
            {
                Message = new ErrorMessageType("Start date must be earlier than End date.");
                return (false);
            }

            if (EndDate > DateTime.UtcNow)
            {
                Message = new ErrorMessageType("End date cannot be a date in the future.");
                return (false);
            }

            return (true);
        }
    }
}
