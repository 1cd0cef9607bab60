using Common;
using eBayAPIManager;
using eBayAPIManager.ebaySvc;
using Main.Helper;
using Main.UseCaseHandlers;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;


namespace Main.ViewModel
{
	/// <summary>
	/// Screen that refreshes eBay details for the sites picked in SelectSitesViewModelObj, either
	/// in the foreground with progress or in the background after the screen has been removed.
	/// </summary>
	public class RefresheBayDetailsViewModel : BaseViewModel
	{
		private RelayCommand _refresheBayDetailsCommand;
		/// <summary>
		/// Gets or sets the RefresheBayDetailsCommand.
		/// </summary>
		public RelayCommand RefresheBayDetailsCommand
		{
			get
			{
				// Built lazily, so setting the property to null after a run makes the next read
				// create a fresh command, which bindings pick up through the change notification.
				if (_refresheBayDetailsCommand == null)
				{
					_refresheBayDetailsCommand = new RelayCommand(
						param => this.ExecuteRefresheBayDetails(),
						param => this.CanExecuteRefresheBayDetails(),
						false // don't leave window open			
					);
				}
				return _refresheBayDetailsCommand;
			}
			set
			{
				_refresheBayDetailsCommand = value;
				base.OnPropertyChanged("RefresheBayDetailsCommand");
			}
		}

		// All local fields
		private bool _canExecute = true;
		private bool _isBackground;
		private bool _isForeground;
		/// <summary>
		/// Set when the command runs and read both by DoWork on the worker thread and by the
		/// success message when it completes.
		/// </summary>
		private List<SiteCodeType> _sitesSelected;
		private UseCaseResponseType _useCaseResponse;


		public SelectSitesViewModel SelectSitesViewModelObj { set; get; }

		public bool RefreshOnlyIfChangedOneBay { set; get; }
		public bool RefreshUnconditional { set; get; }

		////// BACKGROUND / FOREGROUND

		public bool IsBackground
		{
			get { return _isBackground; }
			set
			{
				// The equality check ends the mutual call with IsForeground. The field must be set
				// before that call, or the other setter would call back here and recurse without
				// end.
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

		////// CONSTRUCTOR

		public RefresheBayDetailsViewModel(BaseViewModel owner)
			: base(owner)
		{
			this.Header = "Refresh eBay Details";
			this.SelectSitesViewModelObj = new SelectSitesViewModel(this);
			// Both flags start false. This leaves foreground true and background false, and from
			// here on the two are always opposite.
			this.IsForeground = true;
			this.RefreshUnconditional = true;
		}


		////////// METHODS FOR COMMANDS

		private void ExecuteRefresheBayDetails()
		{
			// Get the sites selected
			_sitesSelected = SelectSitesViewModelObj.GetSelectedSites().AsList();
			// Returning here leaves _canExecute true, so the button stays enabled for another try.
			if (_sitesSelected.Count == 0)
			{
				base.Message = new ErrorMessageType("At least one site must be selected.");
				return;
			}

			// Execute it
			//-------------------
			_useCaseResponse = null;
			// Disables the button until RunWorkerCompleted sets it back.
			_canExecute = false;
			BackgroundWorker bw = CreateBackgroundWorker();
			bw.RunWorkerAsync(this);


			if (this.IsBackground)
			{
				MainWindowViewModel.Instance.Message = new InfoMessageType("Initiated background refresh of eBay details for site(s): " + eBayAPIManagerType.GetSitesSelectedAsCSV(_sitesSelected));
				// The worker has already started, so removing the screen does not stop the
				// refresh.
				BaseViewModel.RemoveViewModel(this);
			}
			// Makes WPF query CanExecute now instead of on its next input event.
			CommandManager.InvalidateRequerySuggested();
			
		}

		// Control the state of the ExecuteCommand button
		private bool CanExecuteRefresheBayDetails()
		{
			return _canExecute;
		}


		// Called asynchronously by the BackgroundWorker
		protected override void DoWork(object sender, DoWorkEventArgs e)
		{
			// Create the use case handler
			RefresheBayDetailsUseCaseHandler ref_it = new RefresheBayDetailsUseCaseHandler();

			// Execute the use case. Return value indicates whether the use case executed correctly or not.
			_useCaseResponse = ref_it.RefresheBayDetails(_sitesSelected, RefreshUnconditional, this.IsBackground ? null : this);
		}


		// Called when BackgroundWorket has completed.
		protected override void RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			base.RunWorkerCompleted(sender, e);

			// Indicate that the Execute Command is allowed again
			this._canExecute = true;

			// Stays null if DoWork never assigned it, for example when the handler threw. In that
			// case no message is shown.
			if (_useCaseResponse != null)
			{
				if (_useCaseResponse.IsSuccessful())
				{
					base.Message = new InfoMessageType("eBayDetails successfully refreshed for site(s): " + eBayAPIManagerType.GetSitesSelectedAsCSV(_sitesSelected));
				}
				else
				{
					base.Message = new ErrorMessageType(_useCaseResponse.GetFirstErrorMessage);
				}
			}

			// Force requery so button state is refreshed
			this.RefresheBayDetailsCommand = null;
		}


	}
}
