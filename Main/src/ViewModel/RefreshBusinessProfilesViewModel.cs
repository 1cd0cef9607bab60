/*
 * Refreshes business profiles for the chosen seller accounts by running
 * GetSellerProfilesUseCaseHandler on a BackgroundWorker. The constructor loads every seller
 * account and pre-selects all of them. ExecuteRefreshBusinessProfiles clears _canExecute and
 * _useCaseResponse, starts the worker and, in background mode, posts a notice to the main window
 * and removes this view model. DoWork stores the handler's response in _useCaseResponse.
 * RunWorkerCompleted turns that response into a success or error Message, re-enables the command
 * and replaces it so CanExecute is read again.
 */
using Common;
using eBayAPIManager;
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
    public class RefreshBusinessProfilesViewModel : BaseViewModel
    {
        private RelayCommand _refreshBusinessProfilesCommand;
        private bool _isBackground = false;
        private bool _isForeground = false;
        /// <summary>
        /// Holds the worker from the latest run. Each execution replaces it.
        /// </summary>
        private BackgroundWorker _backgroundWorker;
        /// <summary>
        /// Backs CanExecute. It is cleared when a run starts and set again in RunWorkerCompleted,
        /// so only one run can be in progress.
        /// </summary>
        private bool _canExecute = true;
        private DataTable _dtSellerAccounts;
        private UseCaseResponseType _useCaseResponse;

        public RelayCommand RefreshBusinessProfilesCommand
        {
            get
            {
                if (_refreshBusinessProfilesCommand == null)
                {
                    _refreshBusinessProfilesCommand = new RelayCommand(p1 => ExecuteRefreshBusinessProfiles(), p2 => CanExecuteRefreshBusinessProfiles(), catch_exceptions: false);
                }
                return _refreshBusinessProfilesCommand;
            }
            set
            {
                _refreshBusinessProfilesCommand = value;
                // After RunWorkerCompleted assigns null, bindings re-read this property and the
                // getter builds a fresh command.
                OnPropertyChanged("RefreshBusinessProfilesCommand");
            }
        }

        public string[] ListOfSellerAccounts { get; set; }
        public List<string> ListOfSellerAccountsSelected { get; set; }

        public bool IsBackground
        {
            get { return _isBackground; }
            set
            {
                // Without this guard the two setters would call each other endlessly. With it, one
                // change flips both flags and the second round stops.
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

        public RefreshBusinessProfilesViewModel(BaseViewModel owner)
            : base(owner)
        {
            Header = "Refresh Business Profiles";
            _dtSellerAccounts = DbManager.GetAllSellerAccounts(false, null, null);
            ListOfSellerAccounts = new string[_dtSellerAccounts.Rows.Count];
            ListOfSellerAccountsSelected = new List<string>();
            int idx = 0;
            foreach (DataRow row in _dtSellerAccounts.Rows)
            {
                string userID = Convert.ToString(row["UserID"]);
                ListOfSellerAccounts[idx++] = userID;
                // Every account starts selected, so running without changing the selection
                // refreshes all accounts.
                ListOfSellerAccountsSelected.Add(userID);
            }
            // Both flags start false. This makes foreground the initial mode, and the nested
            // IsBackground = false changes nothing.
            IsForeground = true;
        }

        private void ExecuteRefreshBusinessProfiles()
        {
            _canExecute = false;
            // Reset before the run so RunWorkerCompleted can't report a previous run's response.
            _useCaseResponse = null;

            _backgroundWorker = CreateBackgroundWorker();
            _backgroundWorker.RunWorkerAsync(this);

            if (IsBackground)
            {
                MainWindowViewModel.Instance.Message = new InfoMessageType(String.Format("Initiated background Refresh of Business Profiles for all selected eBay account(s)"));
                RemoveViewModel(this);
            }
            // Called last so WPF re-queries CanExecute and sees _canExecute false, disabling the
            // command.
            CommandManager.InvalidateRequerySuggested();
        }

        private bool CanExecuteRefreshBusinessProfiles()
        {
            return (_canExecute);
        }

        protected override void DoWork(object sender, DoWorkEventArgs e)
        {
            GetSellerProfilesUseCaseHandler handler = new GetSellerProfilesUseCaseHandler();
            // The handler gets this view model only in foreground mode. In background mode this
            // instance has already been passed to RemoveViewModel.
            _useCaseResponse = handler.GetSellerProfiles(ListOfSellerAccountsSelected, null,
                IsBackground ? null : this);
        }

        protected override void RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            base.RunWorkerCompleted(sender, e);
            _canExecute = true;
            // If DoWork never assigned a response, this method sets no message of its own.
            if (_useCaseResponse != null)
            {
                if (_useCaseResponse.IsSuccessful())
                {
                    // GetFirstErrorMessage on the failure path surfaces only one error even if the
                    // response holds several.
                    Message = new InfoMessageType(String.Format("Refresh of Business Profiles successfully completed."));
                }
                else
                {
                    Message = new ErrorMessageType(_useCaseResponse.GetFirstErrorMessage);
                }
            }
            RefreshBusinessProfilesCommand = null;
        }
    }
}
