/*
 * Code-behind for an account management control: each click handler takes the view model from
 * DataContext, requires a selected seller account, then either confirms and runs the remove
 * command or calls the ignore method. On unload, a helper decides whether the view is really
 * unloaded before a named panel is unregistered.
 */
using Common;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Main.ViewModel;

namespace Main.View
{
    /// <summary>
    /// Interaction logic for ManageeBayAccountsView.xaml
    /// </summary>
    public partial class ManageeBayAccountsView : UserControl
    {
        public ManageeBayAccountsView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Removal runs only after a Yes/No dialog that defaults to No.
        /// </summary>
        private void RemoveAccountCommand_Click(object sender, RoutedEventArgs e)
        {
            // The as-cast gives null when DataContext is unset or of another type, so the handler
            // then does nothing.
            ManageeBayAccountsViewModel viewModel = this.DataContext as ManageeBayAccountsViewModel;

            if (viewModel == null)
                return;

            // With no selection, the error goes through the view model's Message instead of a
            // dialog.
            if (viewModel.SelectedSellerAccount == null)
            {
                viewModel.Message = new ErrorMessageType("Please select an eBay account firs");
                return;
            }

            MessageBoxResult result = MessageBox.Show("Are you sure you want to Delete eBay account '" + viewModel.eBayAccountSelected + "' and all associated listings and sales from local database. Listings and Sales will not be deleted from eBay itself. ", "Delete eBay account?", MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No);
            if (result == MessageBoxResult.Yes)
                viewModel.RemoveAccountCommand.Execute(null);
        }

        private void IgnoreAccountCommand_Click(object sender, RoutedEventArgs e)
        {
            ManageeBayAccountsViewModel viewModel = this.DataContext as ManageeBayAccountsViewModel;

            if (viewModel == null)
                return;

            if (viewModel.SelectedSellerAccount == null)
            {
                viewModel.Message = new ErrorMessageType("Please select an eBay account firs");
                return;
            }

            // Ignoring needs no confirmation.
            viewModel.IgnoreAccount();
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // The name is unregistered only when the helper returns true.
            if (ViewHelper.UnloadViewIfRequired(this) == true)
            {
                this.UnregisterName("PreSessionIDPanel");
                e.Handled = true;
            }
        }

		private void Show_HowToAddOrManageYoureBayAccounts(object sender, RoutedEventArgs e)
		{
			// Opens a fixed web address through the shell.
			System.Diagnostics.Process.Start("https://www.youtube.com/watch?v=wz4cxaYF_f0&t=43s");
		}
	}
}
