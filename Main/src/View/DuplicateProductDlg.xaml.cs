/*
 * Modal dialog that asks how many copies of a product to make. It stores the validated count in an
 * internal field and closes with a true result only when the count is a whole number of at least
 * 1.
 */
using System;
using System.Windows;
using Common;
using Main.ViewModel;

namespace Main.View
{
	public partial class DuplicateProductDlg : Window
	{

		#region Internal Member Variables

		internal int duplicationCount;

		#endregion // Internal Member Variables

		#region Constructors

		public DuplicateProductDlg()
		{
			InitializeComponent();
			// The count defaults to one copy.
			this.txtDuplicationCount.Text = "1";

			ToolTipBehavior.SetToolTipEnabled(this, BaseViewModel.ShowToolTips);
		}

		#endregion // Constructors

		#region Event Handlers

		private void btnDuplicateClicked(object sender, RoutedEventArgs e)
		{
			if (string.IsNullOrWhiteSpace(this.txtDuplicationCount.Text))
			{
				this.txtMessage.Text = "Duplication count must be entered.";
				return;
			}

			try
			{
				// Non-numeric or out-of-range text makes Convert.ToInt32 throw and is reported as
				// non-numeric. Zero and negative numbers parse, but are rejected just below. For
				// example, "0" is refused and "3" is accepted.
				this.duplicationCount = Convert.ToInt32(this.txtDuplicationCount.Text);
				if (this.duplicationCount <= 0)
				{
					this.txtMessage.Text = "Duplication count must be at least 1.";
					return;
				}
			}
			catch (Exception)
			{
				this.txtMessage.Text = "Duplication count must be numeric.";
				return;
			}

			// Closes the dialog. The caller reads duplicationCount only when ShowDialog returns
			// true.
			this.DialogResult = true;
		}

		private void btnCancelClicked(object sender, RoutedEventArgs e)
		{
			this.DialogResult = false;
		}

		private void Window_Unloaded(object sender, RoutedEventArgs e)
		{
			if (ViewHelper.UnloadViewIfRequired(this))
			{
				#region Unregistration of Names

				this.UnregisterName("txtMessage");
				this.UnregisterName("txtDuplicationCount");

				#endregion // Unregistration of Names

				e.Handled = true;
			}
		}

		#endregion // Event Handlers
	}
}
