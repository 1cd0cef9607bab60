/*
 * Refreshes charity data for the sites chosen in a SelectSitesViewModel by running
 * RefreshCharitiesUseCaseHandler on a BackgroundWorker. ExecuteRefreshCharities clears any old
 * Message, captures the selected sites, rejects an empty selection, disables the command and
 * starts the worker. In background mode it tells the main window the run has started and removes
 * this view model. DoWork stores the handler's response in _useCaseResponse. RunWorkerCompleted
 * turns that into a success or error Message, re-enables the command and rebuilds it.
 */
using Common;
using eBayAPIManager;
using eBayAPIManager.ebaySvc;
using Main.Helper;
using Main.View;
using System;
using System.Collections.Generic;
using System.Windows.Input;
using Main.UseCaseHandlers;
using System.ComponentModel;

namespace Main.ViewModel
{
    public class RefreshCharitiesViewModel : BaseViewModel
    {
        private RelayCommand _refreshCharitiesCommand;
        private bool _isBackground = false;
        private bool _isForeground = false;
        /// <summary>
        /// CanExecute result. It is false while a run is in progress and restored in
        /// RunWorkerCompleted.
        /// </summary>
        private bool _canExecute = true;
        /// <summary>
        /// Snapshot of the selection taken at execution time. DoWork and the success message both
        /// read it.
        /// </summary>
        private List<SiteCodeType> _sitesSelected;
        /// <summary>
        /// Written by DoWork and read by RunWorkerCompleted.
        /// </summary>
        private UseCaseResponseType _useCaseResponse;

        public RelayCommand RefreshCharitiesCommand
        {
            get
            {
                if (_refreshCharitiesCommand == null)
                {
                    _refreshCharitiesCommand = new RelayCommand(p1 => ExecuteRefreshCharities(), p2 => CanExecuteRefreshCharities(), catch_exceptions: false);
                }
                return _refreshCharitiesCommand;
            }
            set
            {
                _refreshCharitiesCommand = value;
                // Assigning null after a run and notifying makes the binding pull a new command
                // from the getter.
                OnPropertyChanged("RefreshCharitiesCommand");
            }
        }

        public SelectSitesViewModel SelectSitesViewModelObj { get; set; }

        public bool RefreshOnlyIfChangedOneBay { get; set; }

        public bool RefreshUnconditional { get; set; }

        public bool IsBackground
        {
            get { return _isBackground; }
            set
            {
                // The equality guard ends the mutual setter calls: one change flips both flags,
                // and the echo back finds nothing to change.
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

        public RefreshCharitiesViewModel(BaseViewModel owner) : base(owner)
        {
            Header = "Refresh Charities";
            // The child view model owns the site choices; the selection is read only when the
            // command runs.
            SelectSitesViewModelObj = new SelectSitesViewModel(this);
            IsForeground = true;
            // Unconditional refresh is the default for a new instance.
            RefreshUnconditional = true;
        }

        private void ExecuteRefreshCharities()
        {
            // Clears an earlier message first, so a previous error does not stay visible once a
            // valid run starts.
            Message = null;
            _sitesSelected = SelectSitesViewModelObj.GetSelectedSites().AsList();
            // With no site selected the method returns before touching _canExecute, so the command
            // stays enabled for a retry.
            if (_sitesSelected.Count == 0)
            {
                Message = new ErrorMessageType("At least one site must be selected.");
                return;
            }

            _canExecute = false;
            BackgroundWorker bw = CreateBackgroundWorker();
            bw.RunWorkerAsync(this);

            if (IsBackground)
            {
                MainWindowViewModel.Instance.Message = new InfoMessageType("Refresh of Charities for selected sites successfully initiated in the background.");
                RemoveViewModel(this);
            }
            // Prompts WPF to call CanExecute again, which now returns false and disables the
            // control.
            CommandManager.InvalidateRequerySuggested();
        }

        private bool CanExecuteRefreshCharities()
        {
            return (_canExecute);
        }

        protected override void DoWork(object sender, DoWorkEventArgs e)
        {
            RefreshCharitiesUseCaseHandler handler = new RefreshCharitiesUseCaseHandler();
            // Only a foreground run hands this view model to the handler. A background run passes
            // null, because the instance has already been passed to RemoveViewModel.
            _useCaseResponse = handler.RefreshCharities(_sitesSelected, RefreshUnconditional,
                IsBackground ? null : this);
        }

        protected override void RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            base.RunWorkerCompleted(sender, e);
            _canExecute = true;
            // A missing response leads to no message from this method.
            if (_useCaseResponse != null)
            {
                if (_useCaseResponse.IsSuccessful())
                {
                    Message = new InfoMessageType(String.Format("Refresh of charities successfully completed for sites: {0}", eBayAPIManagerType.GetSitesSelectedAsCSV(_sitesSelected)));
                }
                else
                {
                    Message = new ErrorMessageType(_useCaseResponse.GetFirstErrorMessage);
                }
            }
            RefreshCharitiesCommand = null;
        }
    }
}
