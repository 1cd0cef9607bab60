/*
 * Refreshes description templates, shown to the user as "Themes", for the sites chosen in a
 * SelectSitesViewModel by running RefreshDescriptionTemplatesUseCaseHandler on a BackgroundWorker.
 * ExecuteRefreshDescriptionTemplates captures the selected sites and rejects an empty selection.
 * Otherwise it resets _useCaseResponse, disables the command and starts the worker, and in
 * background mode it posts a notice and removes this view model. DoWork stores the handler's
 * response. RunWorkerCompleted shows the matching Message, re-enables the command and replaces it.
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
    public class RefreshDescriptionTemplatesViewModel : BaseViewModel
    {
        private RelayCommand _refreshDescriptionTemplatesCommand;
        private bool _isBackground = false;
        private bool _isForeground = false;
        /// <summary>
        /// CanExecute returns this flag. It is cleared when a run starts and restored in
        /// RunWorkerCompleted.
        /// </summary>
        private bool _canExecute = true;
        /// <summary>
        /// Captured at execution time, so the handler call and the messages always refer to the
        /// same sites.
        /// </summary>
        private List<SiteCodeType> _sitesSelected;
        /// <summary>
        /// DoWork fills this and RunWorkerCompleted reads it. It is reset before every run.
        /// </summary>
        private UseCaseResponseType _useCaseResponse;

        public RelayCommand RefreshDescriptionTemplatesCommand
        {
            get
            {
                if (_refreshDescriptionTemplatesCommand == null)
                {
                    _refreshDescriptionTemplatesCommand = new RelayCommand(p1 => ExecuteRefreshDescriptionTemplates(), p2 => CanExecuteRefreshDescriptionTemplates(), catch_exceptions: false);
                }
                return _refreshDescriptionTemplatesCommand;
            }
            set
            {
                _refreshDescriptionTemplatesCommand = value;
                // Completion assigns null here; the notification makes bindings fetch a new
                // command from the lazy getter.
                OnPropertyChanged("RefreshDescriptionTemplatesCommand");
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
                // The guard ends the back-and-forth with IsForeground: a change flips both flags,
                // and the echoed call finds the value already set.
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

        public RefreshDescriptionTemplatesViewModel(BaseViewModel owner) : base(owner)
        {
            // The user-facing name is "Themes", and every message in this class uses that word.
            Header = "Refresh Themes";
            SelectSitesViewModelObj = new SelectSitesViewModel(this);
            // Both flags start false. Setting IsForeground true leaves IsBackground false, so
            // foreground is the default.
            IsForeground = true;
            RefreshUnconditional = true;
        }

        private void ExecuteRefreshDescriptionTemplates()
        {
            _sitesSelected = SelectSitesViewModelObj.GetSelectedSites().AsList();
            // An empty selection only sets an error Message. The command stays enabled so the user
            // can retry.
            if (_sitesSelected.Count == 0)
            {
                Message = new ErrorMessageType("At least one site must be selected.");
            }
            else
            {
                _useCaseResponse = null;
                _canExecute = false;
                BackgroundWorker bw = CreateBackgroundWorker();
                // Starts DoWork. The calls after this one run while the refresh may already be in
                // progress.
                bw.RunWorkerAsync(this);
                if (IsBackground)
                {
                    // The notice goes to the main window, because in background mode this view
                    // model is removed on the next line.
                    MainWindowViewModel.Instance.Message = new InfoMessageType(String.Format("Initiated background refresh of Themes for site(s): {0}", eBayAPIManagerType.GetSitesSelectedAsCSV(_sitesSelected)));
                    RemoveViewModel(this);
                }
                // Makes WPF re-query CanExecute, which now returns false and disables the control.
                CommandManager.InvalidateRequerySuggested();
            }
        }

        private bool CanExecuteRefreshDescriptionTemplates()
        {
            return (_canExecute);
        }

        protected override void DoWork(object sender, DoWorkEventArgs e)
        {
            RefreshDescriptionTemplatesUseCaseHandler handler = new RefreshDescriptionTemplatesUseCaseHandler();
            // This view model is handed to the handler only when running in the foreground. A
            // background run passes null.
            _useCaseResponse = handler.RefreshDescriptionTemplates(_sitesSelected, null, RefreshUnconditional,
                IsBackground ? null : this);
        }

        protected override void RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            base.RunWorkerCompleted(sender, e);
            _canExecute = true;
            // If DoWork never assigned a response, this method sets no message itself.
            if (_useCaseResponse != null)
            {
                if (_useCaseResponse.IsSuccessful())
                {
                    Message = new InfoMessageType(String.Format("Refresh of Themes for site(s): {0} successfully completed.", eBayAPIManagerType.GetSitesSelectedAsCSV(_sitesSelected)));
                }
                else
                {
                    Message = new ErrorMessageType(_useCaseResponse.GetFirstErrorMessage);
                }
            }
            RefreshDescriptionTemplatesCommand = null;
        }
    }
}
