/*
 * Code-behind for the shipping-profile list. Each button or grid gesture reads the
 * ManageShippingProfilesViewModel from DataContext and quits silently if it is absent. Selected
 * rows from lbAvailableShippingProfiles are copied into a List<DataRowView> and handed to the view
 * model. Delete and show-listings run on a thread-pool task, while duplicate runs on the UI
 * thread. Add and edit both open the modal AddShippingProfileDlg and differ only in how the
 * AddShippingProfileViewModel is prepared. Bulk edit applies a trial-size cap before opening its
 * dialog.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using Main.ViewModel;
using Common;

using Syncfusion.UI.Xaml.Grid;

namespace Main.View
{
	/// <summary>
	/// Interaction logic for ManageShippingProfilesView.xaml
	/// </summary>
	public partial class ManageShippingProfilesView : UserControl
	{
		/// <summary>
		/// Built once per view from the trial cap, and shown when a bulk edit selects more rows
		/// than that cap allows.
		/// </summary>
		internal string bulkOperationRestrictedMessage = "During trial period you are restricted to select a maximum of " + SharedNonUIConstantsType.MAX_NBR_OF_SELECTED_RECORDS_ALLOWED_DURING_TRIAL.ToString() + " profiles.";
		public ManageShippingProfilesView()
		{
			InitializeComponent();
		}

		private void DeleteSelectedProfilesClicked(object sender, RoutedEventArgs e)
		{
			var viewModel = this.DataContext; ;
			if (!(viewModel is ManageShippingProfilesViewModel))
				return;
			var mspvm = viewModel as Main.ViewModel.ManageShippingProfilesViewModel;

			// The selection is copied on the UI thread, so the background task gets a fixed
			// snapshot rather than the grid's live SelectedItems collection.
			var selectedProfiles = new List<System.Data.DataRowView>();
			foreach (System.Data.DataRowView dg in this.lbAvailableShippingProfiles.SelectedItems)
			{
				selectedProfiles.Add(dg);
			}

			if (selectedProfiles.Count > 0)
			{
				if (selectedProfiles.Count > 0)
				{
					// The handler returns at once and does not wait for the deletion to finish.
					Task.Factory.StartNew(new Action(() =>
					{
						mspvm.DeleteSelectedProfiles(selectedProfiles);
					}));
				}
			}
			e.Handled = true;
		}

		private void AddProfileCommand_Click(object sender, RoutedEventArgs e)
		{
			var msvm = this.DataContext as ManageShippingProfilesViewModel;
			if (msvm == null)
				return;

			// Both checks report through Message and stop before any dialog opens; site is checked
			// first, so with neither chosen only the site error shows.
			if (string.IsNullOrWhiteSpace(msvm.SelectedSite))
			{
				msvm.Message = new ErrorMessageType("Please select a site");
				return;
			}

			if (msvm.SelectedSellerAccount == null)
			{
				msvm.Message = new ErrorMessageType("Please select an eBay UserID");
				return;
			}
			// Enum.Parse needs SelectedSite to be a SiteCodeType member name; the whitespace check
			// above rules out only empty input, and any other mismatch throws.
			eBayAPIManager.ebaySvc.SiteCodeType siteCode = (eBayAPIManager.ebaySvc.SiteCodeType)Enum.Parse(typeof(eBayAPIManager.ebaySvc.SiteCodeType), msvm.SelectedSite);

			var avsvm = new Main.ViewModel.AddShippingProfileViewModel();
			// On the new-profile path the view model is seeded with the site and the account's
			// UserID column, while edit seeds it from the selected profile.
			avsvm.AddProfile(siteCode, msvm.SelectedSellerAccount["UserID"] as string);

			var profileDlg = new AddShippingProfileDlg(avsvm);
			profileDlg.ShowDialog();
		}

		private void EditProfileCommand_Click(object sender, RoutedEventArgs e)
		{
			ShowAddProfileDlg();
			e.Handled = true;
		}

		private void ShowAddProfileDlg()
		{
			var msvm = this.DataContext as ManageShippingProfilesViewModel;
			if (msvm == null)
				return;

			// With no profile selected, edit, double-click and Enter all do nothing.
			if (msvm.SelectedShippingProfile == null)
				return;

			var avsvm = new Main.ViewModel.AddShippingProfileViewModel();
			avsvm.Initialize(msvm.SelectedShippingProfile, null);

			var profileDlg = new AddShippingProfileDlg(avsvm);
			profileDlg.ShowDialog();
		}

		private void lbAvailableShippingProfiles_MouseDoubleClick(object sender, MouseButtonEventArgs e)
		{
			IInputElement src = e.MouseDevice.DirectlyOver;
			// Opens the editor only when the element under the pointer is the direct child of a
			// grid cell, so double-clicks on headers or empty grid space are ignored.
			if (src != null && src is FrameworkElement && (src as FrameworkElement).Parent is DataGridCell)
			{
				ShowAddProfileDlg();
				e.Handled = true;
			}
		}

		private void ShowActiveListingsClicked(object sender, RoutedEventArgs e)
		{
			var viewModel = this.DataContext; ;
			if (!(viewModel is ManageShippingProfilesViewModel))
				return;
			var mspvm = viewModel as Main.ViewModel.ManageShippingProfilesViewModel;

			var selectedProfiles = new List<System.Data.DataRowView>();
			foreach (System.Data.DataRowView dg in this.lbAvailableShippingProfiles.SelectedItems)
			{
				selectedProfiles.Add(dg);
			}

			if (selectedProfiles.Count > 0)
			{
				Task.Factory.StartNew(new Action(() =>
				{
					mspvm.ShowActiveListings(selectedProfiles);
				}));
			}
			e.Handled = true;
		}

		private void lbAvailableShippingProfiles_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
		{
			if (!(this.DataContext is ManageShippingProfilesViewModel))
				return;

			if (e.Key == Key.Return || e.Key == Key.Return)
			{
				if ((sender as DataGrid).SelectedItem != null)
				{
					ShowAddProfileDlg();
					e.Handled = true;
				}
				// Enter is consumed even with no selection, so the grid's own Enter handling never
				// runs.
				e.Handled = true;
			}
		}

		private void UserControl_Unloaded(object sender, RoutedEventArgs e)
		{
			// Names are unregistered only when ViewHelper.UnloadViewIfRequired returns true; an
			// unload it declines leaves the view intact.
			if (ViewHelper.UnloadViewIfRequired(this))
			{
				this.UnregisterName("lbAvailableShippingProfiles");
				e.Handled = true;
			}
		}

		private void BulkEditProfilesClicked(object sender, RoutedEventArgs e)
		{
			var obj = this.DataContext as ManageShippingProfilesViewModel;
			if (obj == null)
				return;

			var rows = new List<System.Data.DataRowView>();
			foreach (System.Data.DataRowView dg in this.lbAvailableShippingProfiles.SelectedItems)
			{
				rows.Add(dg);
			}

			if (rows.Count > 0)
			{
				// The cap is strict: with a cap of N, N rows pass, while N+1 show the error and
				// open nothing.
				if (!MainWindowViewModel.Instance.IsBulkOperationsAvailableToUser)
				{
					if (rows.Count > SharedNonUIConstantsType.MAX_NBR_OF_SELECTED_RECORDS_ALLOWED_DURING_TRIAL)
					{
						obj.Message = new ErrorMessageType(bulkOperationRestrictedMessage);
						return;
					}
				}

				var ispmvm = new BulkEditShippingProfilesViewModel(rows);
				var bulkEditDlg = new BulkEditShippingProfilesDlg(ispmvm);
				bulkEditDlg.ShowDialog();
			}
			e.Handled = true;
		}

		private void Show_HowToManageAndUseeBayBusinessProfilesInWonderLister(object sender, RoutedEventArgs e)
		{
			System.Diagnostics.Process.Start("https://www.youtube.com/watch?v=dTRrs8xpt2Q&t=58s");
		}

		private void DuplicateSelectedProfilesClicked(object sender, RoutedEventArgs e)
		{
			var viewModel = this.DataContext; ;
			if (!(viewModel is ManageShippingProfilesViewModel))
				return;

			var selectedProfiles = new List<System.Data.DataRowView>();
			foreach (System.Data.DataRowView dg in this.lbAvailableShippingProfiles.SelectedItems)
			{
				selectedProfiles.Add(dg);
			}

			if (selectedProfiles.Count > 0)
			{
				var miw = viewModel as ManageShippingProfilesViewModel;
				// Runs synchronously on the UI thread, unlike delete and show-listings.
				miw.DuplicateSelectedProfiles(selectedProfiles);
			}
		}
	}
}
