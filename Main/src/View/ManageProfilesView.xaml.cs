namespace Main.View
{
    using System.Windows;
    using System.Windows.Controls;
    using Main.ViewModel;

    /// <summary>
    /// Interaction logic for ManageProfilesView.xaml
    /// </summary>
    public partial class ManageProfilesView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ManageProfilesView" /> class.
        /// </summary>
        public ManageProfilesView()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Manages the payment profiles command_ click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void ManagePaymentProfilesCommand_Click(object sender, RoutedEventArgs e)
        {
            // The manager dialogs open only while this view is bound to a ManageProfilesViewModel.
            // That view model is not passed on.
            if (!(this.DataContext is ManageProfilesViewModel))
            {
                return;
            }

            // Each opening creates a fresh manager view model, so no selection or state carries
            // over from a previous opening. ShowDialog blocks until the dialog is closed.
            ManagePaymentProfilesDlg pdlg = new ManagePaymentProfilesDlg(new ManagePaymentProfilesViewModel());
            pdlg.ShowDialog();
        }

        /// <summary>
        /// Manages the shipping profiles command_ click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void ManageShippingProfilesCommand_Click(object sender, RoutedEventArgs e)
        {
            if (!(this.DataContext is ManageProfilesViewModel))
            {
                return;
            }

            // Shipping profiles follow the same pattern: a new view model per opening and a modal
            // dialog.
            ManageShippingProfilesDlg pdlg = new ManageShippingProfilesDlg(new ManageShippingProfilesViewModel());
            pdlg.ShowDialog();
        }

        /// <summary>
        /// Manages the return profiles command_ click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void ManageReturnProfilesCommand_Click(object sender, RoutedEventArgs e)
        {
            if (!(this.DataContext is ManageProfilesViewModel))
            {
                return;
            }

            // Return-policy profiles also get a new view model and a modal dialog on each opening.
            ManageReturnPolicyProfilesDlg pdlg = new ManageReturnPolicyProfilesDlg(new ManageReturnPolicyProfilesViewModel());
            pdlg.ShowDialog();
        }

        /// <summary>
        /// Handles the Unloaded event of the UserControl control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // Handled is set only when ViewHelper reports the view was unloaded.
            if (ViewHelper.UnloadViewIfRequired(this))
            {
                e.Handled = true;
            }
        }
    }
}
