/*
 * Modal dialog that asks how many days back to delete ended listings, and whether to delete them
 * even when quantity sold is above zero. The validated values are left in internal fields for the
 * code that shows the dialog. The dialog closes, and ShowDialog returns true, only after the input
 * passes the checks. Otherwise an error message is shown and the dialog stays open.
 */
using System;
using System.Windows;
using Common;
using Main.ViewModel;

namespace Main.View
{
	public partial class DeleteListingsDlg : Window
	{
		#region Internal Member Variables

		/// <summary>
		/// Holds the parsed day count, which is also set when a negative value is rejected. It is
		/// meaningful only after a true dialog result.
		/// </summary>
		internal int deleteOlderThanHowManyDays;
		internal bool deleteEvenIfQuantitySoldIsGTZero;

		#endregion // Internal Member Variables

		#region Constructors

		public DeleteListingsDlg()
		{
			InitializeComponent();
			// The day count defaults to 120.
			this.txtDeleteOlderThanHowManyDays.Text = "120";
			this.deleteEvenIfQuantitySoldIsGTZero = false;

			ToolTipBehavior.SetToolTipEnabled(this, BaseViewModel.ShowToolTips);
		}

		#endregion // Constructors

		#region Event Handlers

		private void btnDeleteClicked(object sender, RoutedEventArgs e)
		{
			if (string.IsNullOrWhiteSpace(txtDeleteOlderThanHowManyDays.Text))
			{
				this.txtMessage.Text = "Ended before how many days must be entered.";
				return;
			}

			try
			{
				// Convert.ToInt32 throws on text that is not a number, or a number outside Int32
				// range. For example, "abc" or "99999999999" reach the numeric-message catch. "-5"
				// fails the range check, and "0" passes.
				deleteOlderThanHowManyDays = Convert.ToInt32(txtDeleteOlderThanHowManyDays.Text);
				if (deleteOlderThanHowManyDays < 0)
				{
					this.txtMessage.Text = "Ended before how many days must be zero or greater.";
					return;
				}
			}
			catch (Exception)
			{
				this.txtMessage.Text = "Ended before how many days must be numeric.";
				return;
			}

			// IsChecked is a nullable bool, so an indeterminate checkbox counts as false.
			this.deleteEvenIfQuantitySoldIsGTZero = this.chkDeleteEvenIfQuantitySoldIsGTZero.IsChecked == true;
			// Setting DialogResult on a window shown with ShowDialog closes it, and ShowDialog
			// returns this value.
			this.DialogResult = true;
		}

		private void btnCancelClicked(object sender, RoutedEventArgs e)
		{
			this.DialogResult = false;
		}

		private void Window_Loaded(object sender, RoutedEventArgs e)
		{
			this.txtDeleteOlderThanHowManyDays.Focus();
		}

		private void Window_Unloaded(object sender, RoutedEventArgs e)
		{
			if (ViewHelper.UnloadViewIfRequired(this))
			{
				#region Unregistration of Names

				this.UnregisterName("txtMessage");
				this.UnregisterName("txtDeleteOlderThanHowManyDays");
				this.UnregisterName("chkDeleteEvenIfQuantitySoldIsGTZero");

				#endregion // Unregistration of Names

				this.DataContext = null;

				e.Handled = true;
			}
		}

		#endregion // Event Handlers
	}
}
