/*
 * Refreshes the item specifics of one category on one site by running
 * RefreshCategorySpecificsUseCaseHandler on a BackgroundWorker. StartRefreshCategorySpecifics
 * requires a non-blank CategoryID and exactly one selected site, and stops with an error Message
 * otherwise. On success it stores the site list in _sites, disables the command and starts the
 * worker. In background mode it also posts a notice and removes this view model. DoWork hands the
 * site, category ID and RefreshUnconditional to the handler. RunWorkerCompleted reports the
 * response and replaces the command.
 */
using Common;
using eBayAPIManager;
using eBayAPIManager.ebaySvc;
using Main.Helper;
using Main.View;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Main.UseCaseHandlers;
using System.Windows.Input;

namespace Main.ViewModel
{
    public class RefreshCategorySpecificsViewModel : BaseViewModel
    {
        private RelayCommand _refreshCategorySpecificsCommand;
        private bool _isBackground = false;
        private bool _isForeground = false;
        /// <summary>
        /// Returned by CanStartRefreshCategorySpecifics. It is false only between starting the
        /// worker and RunWorkerCompleted.
        /// </summary>
        private bool _canExecute = true;
        /// <summary>
        /// The validated selection, which always holds exactly one site when a run starts. It is
        /// kept for DoWork and the completion message.
        /// </summary>
        private List<SiteCodeType> _sites;
        private UseCaseResponseType _useCaseResponse;

        public RelayCommand RefreshCategorySpecificsCommand
        {
            get
            {
                if (_refreshCategorySpecificsCommand == null)
                {
                    _refreshCategorySpecificsCommand = new RelayCommand(p1 => StartRefreshCategorySpecifics(), p2 => CanStartRefreshCategorySpecifics(), catch_exceptions: false);
                }
                return _refreshCategorySpecificsCommand;
            }
            set
            {
                _refreshCategorySpecificsCommand = value;
                // After completion this is set to null; the change notification makes the view
                // fetch a new command from the lazy getter.
                OnPropertyChanged("RefreshCategorySpecificsCommand");
            }
        }

        public SelectSitesViewModel SelectSitesViewModelObj { get; set; }

        /// <summary>
        /// Passed to the handler as typed. The only check is that it is not blank or whitespace.
        /// </summary>
        public string CategoryID { get; set; }

        public bool RefreshOnlyIfChangedOneBay { get; set; }

        public bool RefreshUnconditional { get; set; }

        public bool IsBackground
        {
            get { return _isBackground; }
            set
            {
                // Guarding on inequality makes the IsBackground/IsForeground pair settle after one
                // round trip instead of recursing forever.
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

        public RefreshCategorySpecificsViewModel(BaseViewModel owner)
            : base(owner)
        {
            Header = "Refresh Category Item Specifics";
            SelectSitesViewModelObj = new SelectSitesViewModel(this);
            // Both flags start false. Setting IsForeground true leaves IsBackground false, so runs
            // start in foreground mode.
            IsForeground = true;
            RefreshUnconditional = true;
        }

        private void StartRefreshCategorySpecifics()
        {
            // The validations return early in this order: category first, then no site, then too
            // many sites. For example, a blank ID with two sites selected reports only the missing
            // ID.
            if (String.IsNullOrWhiteSpace(CategoryID))
            {
                Message = new ErrorMessageType(String.Format("Please enter the category ID for which Item Specifics are to be refreshed."));
                return;
            }
            _sites = SelectSitesViewModelObj.GetSelectedSites().AsList();
            if (_sites.Count == 0)
            {
                Message = new ErrorMessageType(String.Format("Please select the site to which the category belongs."));
                return;
            }
            // The handler takes a list, but this screen allows only one site per run, because a
            // category ID is looked up within a single site.
            if (_sites.Count > 1)
            {
                Message = new ErrorMessageType(String.Format("Please select ONLY one site to which the category belongs."));
                return;
            }

            // Cleared so RunWorkerCompleted can't see a previous run's response.
            _useCaseResponse = null;
            _canExecute = false;
            BackgroundWorker bw = CreateBackgroundWorker();
            bw.RunWorkerAsync(this);

            if (IsBackground)
            {
                MainWindowViewModel.Instance.Message = new InfoMessageType(String.Format("Initiated background refresh of Category Specifics for site(s): {0}", eBayAPIManagerType.GetSitesSelectedAsCSV(_sites)));
                RemoveViewModel(this);
            }
            // Makes WPF re-query CanExecute so the control disables now that _canExecute is false.
            CommandManager.InvalidateRequerySuggested();
        }

        private bool CanStartRefreshCategorySpecifics()
        {
            return (_canExecute);
        }

        protected override void DoWork(object sender, DoWorkEventArgs e)
        {
            RefreshCategorySpecificsUseCaseHandler handler = new RefreshCategorySpecificsUseCaseHandler();
            // Receives this view model only when running in foreground. In background mode the
            // instance has already been passed to RemoveViewModel.
            _useCaseResponse = handler.RefreshCategorySpecifics(_sites, CategoryID, RefreshUnconditional,
                IsBackground ? null : this);
        }

        protected override void RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            base.RunWorkerCompleted(sender, e);
            _canExecute = true;
            // When DoWork did not assign a response, this method sets no message.
            if (_useCaseResponse != null)
            {
                if (_useCaseResponse.IsSuccessful())
                {
                    // The success text names the site through the same _sites list the run used.
                    Message = new InfoMessageType(String.Format("Refresh of Category Specifics for site(s): {0} successfully completed.", eBayAPIManagerType.GetSitesSelectedAsCSV(_sites)));
                }
                else
                {
                    Message = new ErrorMessageType(_useCaseResponse.GetFirstErrorMessage);
                }
            }
            RefreshCategorySpecificsCommand = null;
        }
    }
}
