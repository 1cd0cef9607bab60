/*
 * Lets the user pick seller accounts and refresh, from the API, the feedback each one left for
 * others, recording it on the matching stored sales. The constructor loads all seller accounts and
 * selects every one. Executing the command disables it and starts a background worker. For each
 * selected account, the worker fetches the feedback left on the US site, merges each API response
 * into one use-case response, and writes buyer-role feedback onto the transaction found by its
 * order line item. Completion reports success or the first error and re-enables the command. In
 * background mode the screen is removed right after starting and no progress messages are shown.
 */
using Common;
using eBayAPIManager;
using eBayAPIManager.ebaySvc;
using Main.Helper;
using System;
using System.Collections.Generic;
using System.Windows.Input;
using System.ComponentModel;
using System.Data;
using System.Windows;

namespace Main.ViewModel
{
	/// <summary>
	/// Screen that refreshes feedback left for the chosen seller accounts, in the foreground
	/// with progress or in the background.
	/// </summary>
	public class RefreshFeedbackLeftViewModel : BaseViewModel
	{
		/// <summary>
		/// Built lazily by the getter; setting it to null makes the next read build a fresh
		/// command, which completion uses to refresh the button state.
		/// </summary>
		private RelayCommand _refreshFeedbackLeftCommand;
		/// <summary>
		/// Gets or sets the RefreshFeedbackLeftCommand.
		/// </summary>
		public RelayCommand RefreshFeedbackLeftCommand
		{
			get
			{
				if (_refreshFeedbackLeftCommand == null)
				{
					_refreshFeedbackLeftCommand = new RelayCommand(
						param => this.ExecuteRefreshFeedbackLeft(),
						param => this.CanExecuteRefreshFeedbackLeft(),
						false // don't leave window open after execute
					);
				}
				return _refreshFeedbackLeftCommand;
			}
			set
			{
				_refreshFeedbackLeftCommand = value;
				base.OnPropertyChanged("RefreshFeedbackLeftCommand");
			}
		}



		// All local fields
		private bool _canExecute = true;
		/// <summary>
		/// Together with _isForeground this is kept as an exact pair of opposites by the two
		/// setters.
		/// </summary>
		private bool _isBackground;
		private bool _isForeground;
		private DataTable _dtSellerAccounts;
		private UseCaseResponseType _useCaseResponse;

		public String[] ListOfSellerAccounts { get; set; }
		public List<string> ListOfSellerAccountsSelected { get; set; }


		/// <summary>
		/// Each setter sets the other flag to the negation; the inequality check ends the mutual
		/// call after one round. For example, IsForeground = true while both are false sets
		/// _isForeground, then IsBackground = false finds no change and returns.
		/// </summary>
		public bool IsBackground
		{
			get { return _isBackground; }
			set
			{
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


		public RefreshFeedbackLeftViewModel(BaseViewModel owner)
			: base(owner)
		{
			this.Header = "Refresh Feedback Left";
			// The table is kept because DoWork looks up each selected account's row in it to get
			// its auth token.
			_dtSellerAccounts = BaseViewModel.DbManager.GetAllSellerAccounts(false);
			ListOfSellerAccounts = new String[_dtSellerAccounts.Rows.Count];
			ListOfSellerAccountsSelected = new List<string>();

			int i = 0;
			foreach (DataRow row in _dtSellerAccounts.Rows)
			{
				string UserID = Convert.ToString(row["UserID"]);
				ListOfSellerAccounts[i++] = UserID;
				// Every account starts out selected.
				ListOfSellerAccountsSelected.Add(UserID);
			}

			// Both flags start false, so this sets foreground mode and leaves IsBackground false.
			this.IsForeground = true;

		}



		////////// METHODS FOR COMMANDS

		private void ExecuteRefreshFeedbackLeft()
		{
			// Execute it
			//-------------------
			_useCaseResponse = null;
			// Disables the command until RunWorkerCompleted sets it back; the requery at the end
			// makes the button show this at once.
			_canExecute = false;
			BackgroundWorker bw = CreateBackgroundWorker();
			bw.RunWorkerAsync(this);

			if (this.IsBackground)
			{
				MainWindowViewModel.Instance.Message = new InfoMessageType("Initiated background Refresh of Feedback Left for all selected eBay account(s)");
				// The screen is removed right after the worker starts; the worker started above is
				// not stopped here.
				BaseViewModel.RemoveViewModel(this);
			}

			CommandManager.InvalidateRequerySuggested();
		}

		// Control the state of the ExecuteCommand button
		private bool CanExecuteRefreshFeedbackLeft()
		{
			return _canExecute;
		}


		// Called asynchronously by the BackgroundWorker
		protected override void DoWork(object sender, DoWorkEventArgs e)
		{
			UseCaseResponseType useCaseResponse = new UseCaseResponseType();
			// In background mode no progress messages are sent, since the screen may already be
			// gone.
			IProgressMessageHandler progressMessageHandler = this.IsBackground ? null : this;

			foreach (string eBayUserID in this.ListOfSellerAccountsSelected)
			{
				DataRow drSellerAccount = BaseViewModel.DbManager.GetSellerAccountDataRow(_dtSellerAccounts, eBayUserID);
				if (drSellerAccount == null)
				{
					// An account that is selected but not in the loaded table is skipped without
					// any message.
					continue;
				}

				if (progressMessageHandler != null)
				{
					progressMessageHandler.ShowProgressMessage(new InfoMessageType("Reading the feedback left by account '" + eBayUserID + "'"));
				}

				eBayAPIManagerType apiManager = BaseViewModel.ApiManager.CreateInstanceWithAuthToken(drSellerAccount["eBayAuthToken"] as string, eBayUserID);
				// Only the US site code is requested for every account.
				MyApiResponseType myApiResponse = apiManager.GetFeedbackLeftByMeForOthers(SiteCodeType.US);
				// Merged before the success check so a failing account's errors reach the final
				// result while the loop moves on to the next account.
				useCaseResponse.MergeResponse(myApiResponse);
				if (!myApiResponse.IsSuccessful())
				{
					continue;
				}

				GetFeedbackResponseType getFeedbackResponse = myApiResponse.ApiResponse as GetFeedbackResponseType;
				if (getFeedbackResponse == null || getFeedbackResponse.FeedbackDetailArray == null)
				{
					continue;
				}

				// The feedback this seller left goes to buyers; it is recorded on the stored sale it is for,
				// found by its order line item.
				foreach (FeedbackDetailType feedbackDetail in getFeedbackResponse.FeedbackDetailArray)
				{
					// Only entries that carry a role equal to Buyer and a comment type are
					// recorded.
					if (feedbackDetail.RoleSpecified && feedbackDetail.Role == TradingRoleCodeType.Buyer && feedbackDetail.CommentTypeSpecified)
					{
						DataTable dtTransaction = BaseViewModel.DbManager.GetTransactionByOrderLineItemID(feedbackDetail.OrderLineItemID);
						// Feedback whose order line item has no stored transaction is skipped;
						// when several rows match, the first is used.
						if (dtTransaction.Rows.Count > 0)
						{
							DataRow drTransaction = dtTransaction.Rows[0];
							BaseViewModel.DbManager.UpdateFeedbackLeftForTransaction(Convert.ToString(drTransaction["ItemID"]), Convert.ToString(drTransaction["TransactionID"]), feedbackDetail.CommentText, feedbackDetail.CommentType);
						}
					}
				}
			}

			// Assigned only after every account is processed; if the loop throws, the field stays
			// at the null set in ExecuteRefreshFeedbackLeft and completion shows no result
			// message.
			_useCaseResponse = useCaseResponse;
		}

		// Called when BackgroundWorket has completed.
		protected override void RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{

			base.RunWorkerCompleted(sender, e);
			// Indicate that the Execute Command is allowed again
			this._canExecute = true;
			// Null when DoWork did not reach its end.
			if (_useCaseResponse != null)
			{
				if (_useCaseResponse.IsSuccessful())
				{
					base.Message = new InfoMessageType("Refresh of Feedback Left successfully completed.");
				}
				else
				{
					// Any account's failure makes the whole run unsuccessful, and only the first
					// error is shown.
					base.Message = new ErrorMessageType(_useCaseResponse.GetFirstErrorMessage);
				}
			}

			// Force requery so button state is refreshed
			this.RefreshFeedbackLeftCommand = null;
		}


	}
}
