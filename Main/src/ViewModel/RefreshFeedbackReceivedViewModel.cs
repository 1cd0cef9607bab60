/*
 * Lets the user refresh feedback received for the seller accounts they pick, running the work on a
 * BackgroundWorker in either foreground or background mode. The constructor loads every seller
 * account from the database and preselects all of them. The command disables itself and starts the
 * worker, whose DoWork calls the use case handler. RunWorkerCompleted then re-enables the command
 * and turns the stored response into a message. _canExecute and _useCaseResponse are shared by the
 * UI thread and the worker, and both are reset before each run.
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
	public class RefreshFeedbackReceivedViewModel : BaseViewModel
	{
		private RelayCommand _refreshFeedbackReceivedCommand;
		/// <summary>
		/// Gets or sets the RefreshFeedbackReceivedCommand.
		/// </summary>
		public RelayCommand RefreshFeedbackReceivedCommand
		{
			get
			{
				if (_refreshFeedbackReceivedCommand == null)
				{
					_refreshFeedbackReceivedCommand = new RelayCommand(
						param => this.ExecuteRefreshFeedbackReceived(),
						param => this.CanExecuteRefreshFeedbackReceived(),
						false // don't leave window open after execute
					);
				}
				return _refreshFeedbackReceivedCommand;
			}
			set
			{
				_refreshFeedbackReceivedCommand = value;
				base.OnPropertyChanged("RefreshFeedbackReceivedCommand");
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
				// The inequality check ends the mutual update with IsForeground: setting this to
				// true sets IsForeground to false, whose setter tries to set this back to true and
				// stops because it already is.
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


		public RefreshFeedbackReceivedViewModel(BaseViewModel owner)
			: base(owner)
		{
			this.Header = "Refresh Feedback Received";
			_dtSellerAccounts = BaseViewModel.DbManager.GetAllSellerAccounts(false);
			// The array is sized from the row count, so each row fills exactly one slot; with no
			// accounts both collections stay empty.
			ListOfSellerAccounts = new String[_dtSellerAccounts.Rows.Count];
			ListOfSellerAccountsSelected = new List<string>();

			int i = 0;
			foreach (DataRow row in _dtSellerAccounts.Rows)
			{
				string UserID = Convert.ToString(row["UserID"]);
				ListOfSellerAccounts[i++] = UserID;
				ListOfSellerAccountsSelected.Add(UserID);
			}

			this.IsForeground = true;

		}



		////////// METHODS FOR COMMANDS

		private void ExecuteRefreshFeedbackReceived()
		{
			// Execute it
			//-------------------
			_useCaseResponse = null;
			_canExecute = false;
			BackgroundWorker bw = CreateBackgroundWorker();
			// The view model itself is the worker argument; DoWork reads its fields directly
			// rather than the event argument.
			bw.RunWorkerAsync(this);

			if (this.IsBackground)
			{
				MainWindowViewModel.Instance.Message = new InfoMessageType("Initiated background Refresh of Feedback Received for all selected eBay account(s)");
				BaseViewModel.RemoveViewModel(this);
			}

			// Asks WPF to re-evaluate CanExecute so the button shows as disabled now that
			// _canExecute is false.
			CommandManager.InvalidateRequerySuggested();
		}

		// Control the state of the ExecuteCommand button
		private bool CanExecuteRefreshFeedbackReceived()
		{
			return _canExecute;
		}


		// Called asynchronously by the BackgroundWorker
		protected override void DoWork(object sender, DoWorkEventArgs e)
		{

			// Create the use case handler
			RefreshFeedbackReceivedUseCaseHandler rfr_it = new RefreshFeedbackReceivedUseCaseHandler();

			List<string> newListOfSellerAccountsSelected = new List<string>();
			// The handler receives the same list instance the view binds to, not a copy.
			newListOfSellerAccountsSelected = this.ListOfSellerAccountsSelected;


			// In background mode null is passed in place of this view model, which has already
			// been removed.
			_useCaseResponse = rfr_it.RefreshFeedbackReceived(newListOfSellerAccountsSelected, true, this.IsBackground ? null : this);

		}

		// Called when BackgroundWorket has completed.
		protected override void RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{

			// Runs on the UI thread after DoWork. Setting the command to null at the end raises
			// PropertyChanged, so bindings fetch a freshly built RelayCommand that reads the
			// restored _canExecute.
			base.RunWorkerCompleted(sender, e);
			// Indicate that the Execute Command is allowed again
			this._canExecute = true;
			if (_useCaseResponse != null)
			{
				if (_useCaseResponse.IsSuccessful())
				{
					base.Message = new InfoMessageType("Refresh of Feedback Received successfully completed.");
				}
				else
				{
					base.Message = new ErrorMessageType(_useCaseResponse.GetFirstErrorMessage);
				}
			}

			// Force requery so button state is refreshed
			this.RefreshFeedbackReceivedCommand = null;
		}


	}
}
