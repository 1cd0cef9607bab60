/*
 * Lets the user refresh the store for chosen seller accounts, running the use case handler on a
 * BackgroundWorker in foreground or background mode. The constructor lists and preselects every
 * seller account. Executing clears the last response, disables the command and starts the worker.
 * Completion re-enables the command and reports success or the first error.
 */
using Common;
using Main.Helper;
using Main.UseCaseHandlers;
using System;
using System.Collections.Generic;
using System.Windows.Input;
using System.ComponentModel;
using System.Data;
using System.Windows;

namespace Main.ViewModel
{
	public class RefreshStoreViewModel : BaseViewModel
	{
		private RelayCommand _refreshStoreCommand;
		/// <summary>
		/// Gets or sets the RefreshStoreCommand.
		/// </summary>
		public RelayCommand RefreshStoreCommand
		{
			get
			{
				if (_refreshStoreCommand == null)
				{
					_refreshStoreCommand = new RelayCommand(
						param => this.ExecuteRefreshStore(),
						param => this.CanRefreshStore(),
						false // don't leave window open after execute
					);
				}
				return _refreshStoreCommand;
			}
			set
			{
				_refreshStoreCommand = value;
				base.OnPropertyChanged("RefreshStoreCommand");
			}
		}




		// All local fields
		private bool _canExecute = true;
		private bool _isBackground;
		private bool _isForeground;
		private DataTable _dtSellerAccounts;
		private UseCaseResponseType _useCaseResponse;

		public String[] ListOfSellerAccounts { get; set; }
		public List<string> ListOfSellerAccountsSelected { get; set; }


		public bool IsBackground
		{
			get { return _isBackground; }
			set
			{
				// Without this guard the IsForeground and IsBackground setters would call each
				// other endlessly.
				if (_isBackground != value)
				{
					_isBackground = value;
					this.IsForeground = !value;
					base.OnPropertyChanged("IsBackground");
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
					this.IsBackground = !value;
					base.OnPropertyChanged("IsForeground");
				}
			}
		}


		public RefreshStoreViewModel(BaseViewModel owner)
			: base(owner)
		{
			this.Header = "Refresh Store";
			_dtSellerAccounts = BaseViewModel.DbManager.GetAllSellerAccounts(false);
			ListOfSellerAccounts = new String[_dtSellerAccounts.Rows.Count];
			ListOfSellerAccountsSelected = new List<string>();

			int i = 0;
			foreach (DataRow row in _dtSellerAccounts.Rows)
			{
				string UserID = Convert.ToString(row["UserID"]);
				ListOfSellerAccounts[i++] = UserID;
				// Every account is added here, so by default a run covers all accounts until the
				// view deselects some.
				ListOfSellerAccountsSelected.Add(UserID);
			}

			// The linked setters also leave IsBackground false.
			this.IsForeground = true;

		}



		////////// METHODS FOR COMMANDS

		private void ExecuteRefreshStore()
		{
			// Execute it
			//-------------------
			_useCaseResponse = null;
			_canExecute = false;
			BackgroundWorker bw = CreateBackgroundWorker();
			// DoWork reads ListOfSellerAccountsSelected and IsBackground from this instance while
			// it runs, so both should not change until completion.
			bw.RunWorkerAsync(this);

			if (this.IsBackground)
			{
				MainWindowViewModel.Instance.Message = new InfoMessageType("Initiated background Refresh of store for all selected eBay account(s)");
				// The main window gets the start notice because this view is removed at once while
				// the worker keeps running.
				BaseViewModel.RemoveViewModel(this);
			}

			CommandManager.InvalidateRequerySuggested();
		}

		// Control the state of the ExecuteCommand button
		private bool CanRefreshStore()
		{
			return _canExecute;
		}


		// Called asynchronously by the BackgroundWorker
		protected override void DoWork(object sender, DoWorkEventArgs e)
		{

			// Create the use case handler
			RefreshStoreUseCaseHandler rs_it = new RefreshStoreUseCaseHandler();

			// The selected list is passed by reference; null replaces this view model when running
			// in the background.
			_useCaseResponse = rs_it.RefreshStore(ListOfSellerAccountsSelected, this.IsBackground ? null : this);

		}

		// Called when BackgroundWorket has completed.
		protected override void RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{

			// Runs on the UI thread once DoWork returns or throws.
			base.RunWorkerCompleted(sender, e);
			// Indicate that the Execute Command is allowed again
			this._canExecute = true;
			// No message is set when the response is null, for example when the handler call threw
			// before assigning it.
			if (_useCaseResponse != null)
			{
				if (_useCaseResponse.IsSuccessful())
				{
					base.Message = new InfoMessageType("Refresh store successfully completed.");
				}
				else
				{
					base.Message = new ErrorMessageType(_useCaseResponse.GetFirstErrorMessage);
				}
			}

			// Force requery so button state is refreshed
			this.RefreshStoreCommand = null;
		}


	}
}
