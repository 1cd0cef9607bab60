/*
 * Imports eBay listings for the chosen seller accounts within a date range, on a background
 * worker. ExecuteImportListings checks the selection and that the range is not empty, then
 * disables the command and starts the worker. DoWork calls ImportListingsUseCaseHandler with the
 * dates converted to UTC and keeps its response and the count of imported listings.
 * RunWorkerCompleted re-enables the command and reports that count or the first error.
 * UseStartDateRange decides whether the range applies to the listings' start or end times.
 */
using Common;
using Main.Helper;
using Main.UseCaseHandlers;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Input;

namespace Main.ViewModel
{
    /// <summary>
    /// Imports from eBay the listings of the selected seller accounts that started (or, without
    /// UseStartDateRange, ended) between StartDate and EndDate.
    /// </summary>
    public class ImportListingsViewModel : BaseViewModel
    {
        private RelayCommand _importListingsCommand;
        private bool _canExecute = true;
        private UseCaseResponseType _useCaseResponse;
        /// <summary>
        /// Filled through the out parameter in DoWork and read in RunWorkerCompleted for the
        /// success message.
        /// </summary>
        private long _nbrImported;

        private DateTime _startDate;
        private DateTime _endDate;
        private bool _useStartDateRange = true;

        public ImportListingsViewModel(BaseViewModel owner)
            : base(owner)
        {
            this.Header = "Import Listings";
            // Every account, identified by UserID, starts out selected.
            DataTable dtSellerAccounts = BaseViewModel.DbManager.GetAllSellerAccounts(false);
            ListOfSellerAccounts = new String[dtSellerAccounts.Rows.Count];
            ListOfSellerAccountsSelected = new List<string>();

            int i = 0;
            foreach (DataRow row in dtSellerAccounts.Rows)
            {
                string userID = Convert.ToString(row["UserID"]);
                ListOfSellerAccounts[i++] = userID;
                ListOfSellerAccountsSelected.Add(userID);
            }

            // The default range runs from midnight 30 days ago to midnight tomorrow: 31 days,
            // including the whole of today.
            EndDate = DateTime.Today.AddDays(1);
            StartDate = DateTime.Today.AddDays(-30);
        }

        public String[] ListOfSellerAccounts { get; set; }

        public List<string> ListOfSellerAccountsSelected { get; set; }

        public DateTime StartDate
        {
            get { return _startDate; }
            // Raises change notification, so bindings also see the defaults set in the
            // constructor.
            set { SetNotifyingProperty(() => StartDate, ref _startDate, value); }
        }

        public DateTime EndDate
        {
            get { return _endDate; }
            set { SetNotifyingProperty(() => EndDate, ref _endDate, value); }
        }

        /// <summary>
        /// True: the dates bound the listings' start; false: their end.
        /// </summary>
        public bool UseStartDateRange
        {
            get { return _useStartDateRange; }
            set { SetNotifyingProperty(() => UseStartDateRange, ref _useStartDateRange, value); }
        }

        public RelayCommand ImportListingsCommand
        {
            get
            {
                if (_importListingsCommand == null)
                {
                    _importListingsCommand = new RelayCommand(param => this.ExecuteImportListings(), param => _canExecute, false);
                }
                return _importListingsCommand;
            }
        }

        private void ExecuteImportListings()
        {
            if (ListOfSellerAccountsSelected == null || ListOfSellerAccountsSelected.Count == 0)
            {
                Message = new ErrorMessageType("Please select at least one eBay account.");
                return;
            }
            // Equal dates are rejected because they would give an empty range.
            if (EndDate <= StartDate)
            {
                Message = new ErrorMessageType("The end date must be later than the start date.");
                return;
            }

            // Cleared so that a run whose DoWork throws shows no earlier result on completion.
            _useCaseResponse = null;
            _canExecute = false;
            BackgroundWorker bw = CreateBackgroundWorker();
            bw.RunWorkerAsync(this);
            CommandManager.InvalidateRequerySuggested();
        }

        protected override void DoWork(object sender, DoWorkEventArgs e)
        {
            // The third argument is the inverse of UseStartDateRange, so it is true when the range
            // applies to end times.
            ImportListingsUseCaseHandler importListingsUseCaseHandler = new ImportListingsUseCaseHandler(false, false, !UseStartDateRange);
            _useCaseResponse = importListingsUseCaseHandler.ImportListings(null, null, ListOfSellerAccountsSelected, UseStartDateRange,
                StartDate.ToUniversalTime(), EndDate.ToUniversalTime(), false, false, out _nbrImported, this);
        }

        protected override void RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            base.RunWorkerCompleted(sender, e);
            _canExecute = true;
            // A null response, as left by a DoWork that threw, sets no message here.
            if (_useCaseResponse != null)
            {
                if (_useCaseResponse.IsSuccessful())
                {
                    Message = new InfoMessageType(_nbrImported + " listing(s) imported.");
                }
                else
                {
                    Message = new ErrorMessageType(_useCaseResponse.GetFirstErrorMessage);
                }
            }
            CommandManager.InvalidateRequerySuggested();
        }
    }
}
