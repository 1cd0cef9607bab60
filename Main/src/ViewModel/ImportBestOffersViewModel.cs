/*
 * Imports eBay best offers for the chosen seller accounts on a background worker. The command
 * checks that an account is selected, clears the previous response and starts the worker. DoWork
 * delegates to ImportBestOffersUseCaseHandler and stores the response, which RunWorkerCompleted
 * turns into a success or error message. _canExecute keeps the command disabled between launch and
 * completion.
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
    /// <summary>
    /// Imports the best offers of the selected eBay seller accounts through
    /// ImportBestOffersUseCaseHandler, in a background worker.
    /// </summary>
    public class ImportBestOffersViewModel : BaseViewModel
    {
        private RelayCommand _importBestOffersCommand;
        public RelayCommand ImportBestOffersCommand
        {
            get
            {
                if (_importBestOffersCommand == null)
                {
                    _importBestOffersCommand = new RelayCommand(a => ImportBestOffers(), a => CanImportBestOffers(), false);
                }
                return _importBestOffersCommand;
            }
        }

        public string[] ListOfSellerAccounts { get; set; }
        public List<string> ListOfSellerAccountsSelected { get; set; }

        public bool ForceRefresh { get; set; }

        private DataTable _dtSellerAccounts;

        /// <summary>
        /// False while the worker runs; CanImportBestOffers returns it.
        /// </summary>
        private bool _canExecute = true;

        private UseCaseResponseType _useCaseResponse;

        public ImportBestOffersViewModel(BaseViewModel owner) : base(owner)
        {
            Header = "Import Best Offers";

            // Accounts are identified by their UserID column, and every account starts out
            // selected.
            _dtSellerAccounts = DbManager.GetAllSellerAccounts(false, null, null);
            ListOfSellerAccounts = new string[_dtSellerAccounts.Rows.Count];
            ListOfSellerAccountsSelected = new List<string>();
            int i = 0;
            foreach (DataRow row in _dtSellerAccounts.Rows)
            {
                string accountName = Convert.ToString(row["UserID"]);
                ListOfSellerAccounts[i++] = accountName;
                ListOfSellerAccountsSelected.Add(accountName);
            }

            ForceRefresh = false;
        }

        private void ImportBestOffers()
        {
            Message = null;
            if (ListOfSellerAccountsSelected == null || ListOfSellerAccountsSelected.Count == 0)
            {
                Message = new ErrorMessageType("At least one seller account must be selected");
                return;
            }

            // Cleared so that if DoWork throws before assigning it, completion shows no result
            // left over from an earlier run.
            _useCaseResponse = null;
            _canExecute = false;

            var backgroundWorker = CreateBackgroundWorker();
            backgroundWorker.RunWorkerAsync(this);

            CommandManager.InvalidateRequerySuggested();
        }

        private bool CanImportBestOffers()
        {
            return _canExecute;
        }

        protected override void DoWork(object sender, DoWorkEventArgs e)
        {
            ImportBestOffersUseCaseHandler useCaseHandler = new ImportBestOffersUseCaseHandler();
            // Runs on the worker thread; the response is kept in a field because
            // RunWorkerCompleted reads it after the worker finishes.
            _useCaseResponse = useCaseHandler.ImportBestOffers(ListOfSellerAccountsSelected, null, ForceRefresh, this);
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
                    Message = new InfoMessageType("Best offers successfully imported for all selected accounts.");
                }
                else
                {
                    // Only the first error of the response is shown, even when several accounts
                    // failed.
                    Message = new ErrorMessageType(_useCaseResponse.GetFirstErrorMessage);
                }
            }
        }
    }
}
