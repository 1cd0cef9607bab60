/*
 * Lets the user refresh eBay user preferences for chosen seller accounts through a
 * BackgroundWorker, in foreground or background mode. The constructor builds the account list from
 * the database with every account preselected and starts in foreground mode. Executing clears the
 * previous message and response, disables the command and starts the worker. DoWork calls the use
 * case handler, and completion re-enables the command and shows the outcome.
 */
using Common;
using eBayAPIManager;
using Main.Helper;
using Main.UseCaseHandlers;
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows;
using System.Data;


namespace Main.ViewModel
{
	public class RefreshUserPreferencesViewModel : BaseViewModel
	{
		private RelayCommand _refreshUserPreferencesCommand;
		/// <summary>
		/// Gets or sets the RefreshUserPreferencesCommand.
		/// </summary>
		public RelayCommand RefreshUserPreferencesCommand
		{
			get
			{
				if (_refreshUserPreferencesCommand == null)
				{
					_refreshUserPreferencesCommand = new RelayCommand(
						param => this.ExecuteRefreshUserPreferences(),
						param => this.CanExecuteRefreshUserPreferences(),
						false // don't leave window open
					);
				}
				return _refreshUserPreferencesCommand;
			}
			set
			{
				_refreshUserPreferencesCommand = value;
				// Assigning null makes the getter build a new RelayCommand on next access, and the
				// PropertyChanged notification is what makes bindings re-read it.
				base.OnPropertyChanged("RefreshUserPreferencesCommand");
			}
		}

		// All local fields
		private bool _canExecute = true;
		private bool _isBackground;
		private bool _isForeground;
		private UseCaseResponseType _useCaseResponse;

		public String[] ListOfSellerAccounts { get; set; }
		public List<string> ListOfSellerAccountsSelected { get; set; }

		// CONSTRUCTOR
		public RefreshUserPreferencesViewModel(BaseViewModel owner)
			: base(owner)
		{
			this.Header = "Refresh eBay User Preferences";
			DataTable dt = BaseViewModel.DbManager.GetAllSellerAccounts(false);
			// One slot per row, so each account's UserID fills the array in row order.
			ListOfSellerAccounts = new String[dt.Rows.Count];
			ListOfSellerAccountsSelected = new List<string>();

			int i = 0;
			foreach (DataRow row in dt.Rows)
			{
				string UserID = Convert.ToString(row["UserID"]);
				ListOfSellerAccounts[i++] = UserID;
				ListOfSellerAccountsSelected.Add(UserID);
			}

			// Foreground is the starting mode; the linked setter keeps IsBackground its opposite.
			this.IsForeground = true;
		}
		////// BACKGROUND / FOREGROUND

		public bool IsBackground
		{
			get { return _isBackground; }
			set
			{
				// The inequality check stops the two mode setters from calling each other forever;
				// each change raises IsForeground and IsBackground once.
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

		////////// METHODS FOR COMMANDS

		internal void ExecuteRefreshUserPreferences()
		{
			// The old message is cleared so a previous result is not shown while the new run is
			// under way.
			base.Message = null;
			this._useCaseResponse = null;

			// Execute it
			//-------------------
			this._canExecute = false;
			BackgroundWorker bw = CreateBackgroundWorker();
			// The worker calls the overridden DoWork and, once it finishes, RunWorkerCompleted,
			// which is the only place _canExecute is set back to true.
			bw.RunWorkerAsync(this);

			if (this.IsBackground)
			{
				MainWindowViewModel.Instance.Message = new InfoMessageType("Initiated background refresh of user preferences for all selected eBay account(s)");
				// In background mode the view is removed right away, so the start notice goes to
				// the main window instead.
				BaseViewModel.RemoveViewModel(this);
			}
		}

		// Control the state of the ExecuteCommand button
		private bool CanExecuteRefreshUserPreferences()
		{
			// The button stays disabled from the start of a run until RunWorkerCompleted sets this
			// back to true.
			return this._canExecute;
		}


		// Called asynchronously by the BackgroundWorker
		protected override void DoWork(object sender, DoWorkEventArgs e)
		{
			// Create the use case handler
			RefreshUserPreferencesUseCaseHandler ref_it = new RefreshUserPreferencesUseCaseHandler();

			// Execute the use case. Return value indicates whether the use case executed correctly or not.
			_useCaseResponse = ref_it.ExecuteRefreshUserPreferences(this.ListOfSellerAccountsSelected, false, this.IsBackground ? null : this);
		}


		// Called when BackgroundWorket has completed.
		protected override void RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// Called on the UI thread once the worker finishes; the base handling runs before the
			// command is re-enabled.
			base.RunWorkerCompleted(sender, e);

			// Indicate that the Execute Command is allowed again
			this._canExecute = true;

			// A null response, as when the handler threw before returning, leaves the message
			// unset.
			if (_useCaseResponse != null)
			{
				if (_useCaseResponse.IsSuccessful())
				{
					base.Message = new InfoMessageType("User preferences successfully refreshed for all selected accounts.");
				}
				else
				{
					// Only the first error from the response is shown.
					base.Message = new ErrorMessageType(_useCaseResponse.GetFirstErrorMessage);
				}
			}

			// Force requery so button state is refreshed
			this.RefreshUserPreferencesCommand = null;
		}
	}
}
