namespace Main.View
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using Common;
    using eBayAPIManager.ebaySvc;
    using Main.ViewModel;

    /// <summary>
    /// Interaction logic for ManagePaymentProfilesView.xaml
    /// </summary>
    public partial class ManagePaymentProfilesView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ManagePaymentProfilesView" /> class.
        /// </summary>
        public ManagePaymentProfilesView()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// "Delete selected profiles" clicked
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void DeleteSelectedProfilesClicked(object sender, RoutedEventArgs e)
        {
            // Every handler here returns early unless the DataContext is a
            // ManagePaymentProfilesViewModel, so a view with no view model or a different one
            // ignores the click instead of failing on the cast.
            if (this.DataContext as ManagePaymentProfilesViewModel == null)
            {
                return;
            }

            List<DataRowView> selectedProfiles = new List<DataRowView>();
            // The foreach casts each selected item to DataRowView, so a selected item of any other
            // type throws InvalidCastException.
            foreach (DataRowView sp in this.dgAvailablePaymentProfiles.SelectedItems)
            {
                selectedProfiles.Add(sp);
            }

            // An empty selection does nothing, so DeleteSelectedProfiles is never called with an
            // empty list.
            if (selectedProfiles.Count > 0)
            {
                (this.DataContext as ManagePaymentProfilesViewModel).DeleteSelectedProfiles(selectedProfiles);
            }
        }

        /// <summary>
        /// Command for clicking Add Profile
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">Routed event args</param>
        private void AddProfileCommand_Click(object sender, RoutedEventArgs e)
        {
            ManagePaymentProfilesViewModel fromMpp = this.DataContext as ManagePaymentProfilesViewModel;

            if (fromMpp == null)
            {
                return;
            }

            // Check that a site has been selected
            if (string.IsNullOrWhiteSpace(fromMpp.SelectedSite))
            {
                // The error is shown through the bound Message property, and the dialog is not
                // opened.
                fromMpp.Message = new ErrorMessageType("Please select a site");
                return;
            }

            // Check that a seller account has been selected
            if (fromMpp.SelectedSellerAccount == null)
            {
                fromMpp.Message = new ErrorMessageType("Please select an eBay UserID");
                return;
            }

            // SelectedSite must be a SiteCodeType member name (case-sensitive) or a numeric
            // string. Any other text throws ArgumentException.
            SiteCodeType site = (SiteCodeType)Enum.Parse(typeof(SiteCodeType), fromMpp.SelectedSite);

            AddPaymentProfileViewModel apvm = new AddPaymentProfileViewModel();
            // "as string" gives null rather than throwing when the UserID value is not a string,
            // so AddProfile can receive a null user ID.
            apvm.AddProfile(site, fromMpp.SelectedSellerAccount["UserID"] as string);

            // show the Add Profile dialog
            AddPaymentProfileDlg app = new AddPaymentProfileDlg(apvm);
            // ShowDialog is modal and returns only after the dialog is closed.
            app.ShowDialog();
        }

        /// <summary>
        /// Command for clicking Edit Profile
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">Routed event args</param>
        private void EditProfileCommand_Click(object sender, RoutedEventArgs e)
        {
            // Edit opens the same dialog as Add, seeded from the selected profile. Handled stops
            // the click from routing further.
            this.ShowAddProfileDlg();
            e.Handled = true;
        }

        /// <summary>
        /// Shows the add profile Dlg
        /// </summary>
        private void ShowAddProfileDlg()
        {
            // This method is shared by the Edit button, double-click and Enter. It does nothing
            // unless the view model has a SelectedPaymentProfile.
            ManagePaymentProfilesViewModel fromMPP = this.DataContext as ManagePaymentProfilesViewModel;

            if (fromMPP == null)
            {
                return;
            }

            if (fromMPP.SelectedPaymentProfile == null)
            {
                return;
            }

            AddPaymentProfileViewModel apvm = new AddPaymentProfileViewModel();
            // Editing seeds the dialog view model through Initialize with the selected profile.
            // Adding calls AddProfile with a site and user ID instead.
            apvm.Initialize(fromMPP.SelectedPaymentProfile);

            AddPaymentProfileDlg app = new AddPaymentProfileDlg(apvm);
            app.ShowDialog();
        }

        /// <summary>
        /// Handles the MouseDoubleClick event of the lbAvailablePaymentProfiles control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="MouseButtonEventArgs"/> instance containing the event data.</param>
        private void lbAvailablePaymentProfiles_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Only the immediate logical Parent is tested. A double-click opens the editor only
            // when the element under the mouse sits directly in a Syncfusion GridCell; anywhere
            // else the event is left unhandled.
            IInputElement hit = e.MouseDevice.DirectlyOver;
            if (hit != null && hit is FrameworkElement && ((FrameworkElement)hit).Parent is Syncfusion.UI.Xaml.Grid.GridCell)
            {
                this.ShowAddProfileDlg();
                e.Handled = true;
            }
        }

        private void ShowActiveListingsClicked(object sender, RoutedEventArgs e)
        {
            object vm = this.DataContext;

            ManagePaymentProfilesViewModel mpp = vm as ManagePaymentProfilesViewModel;
            if (mpp == null)
            {
                return;
            }

            // The selection is copied before the task starts. The task therefore works on the rows
            // selected at click time, even if the grid selection changes while it runs.
            List<DataRowView> selectedProfiles = new List<DataRowView>();
            foreach (DataRowView sp in this.dgAvailablePaymentProfiles.SelectedItems)
            {
                selectedProfiles.Add(sp);
            }

            if (selectedProfiles.Count > 0)
            {
                // ShowActiveListings runs on a thread-pool task, so the click returns at once
                // without waiting for it.
                System.Threading.Tasks.Task.Factory.StartNew(() =>
                {
                    mpp.ShowActiveListings(selectedProfiles);
                });
            }

            // Handled is set even when nothing is selected.
            e.Handled = true;
        }

        /// <summary>
        /// Handles the PreviewKeyDown event of the dgAvailablePaymentProfiles control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="KeyEventArgs"/> instance containing the event data.</param>
        private void dgAvailablePaymentProfiles_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (this.DataContext as ManagePaymentProfilesViewModel == null)
            {
                return;
            }

            // PreviewKeyDown tunnels before the grid sees the key. Handled is set even with no
            // selected row, so the grid never runs its own Enter handling.
            if (e.Key == Key.Return || e.Key == Key.Return)
            {
                if ((sender as Syncfusion.UI.Xaml.Grid.SfDataGrid).SelectedItem != null)
                {
                    this.ShowAddProfileDlg();
                }

                e.Handled = true;
            }
        }

        /// <summary>
        /// Handles the Unloaded event of the UserControl control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // The grid name is unregistered only when ViewHelper reports the view was unloaded.
            // UnregisterName throws ArgumentException if the name is not registered in the
            // namescope.
            if (ViewHelper.UnloadViewIfRequired(this))
            {
                this.UnregisterName("dgAvailablePaymentProfiles");
                e.Handled = true;
            }
        }

        /// <summary>
        /// Show_HowToManageAndUseeBayBusinessProfilesInDordaNix
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">Routed event args</param>
        private void show_HowToManageAndUseeBayBusinessProfilesInDordaNix(object sender, RoutedEventArgs e)
        {
            // On .NET Framework, Process.Start opens the URL through the shell in the default
            // browser.
            System.Diagnostics.Process.Start("https://www.youtube.com/watch?v=dTRrs8xpt2Q&t=58s");
        }

        /// <summary>
        /// Duplicates the selected profiles clicked.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void DuplicateSelectedProfilesClicked(object sender, RoutedEventArgs e)
        {
            if (this.DataContext as ManagePaymentProfilesViewModel == null)
            {
                return;
            }

            List<DataRowView> selectedProfiles = new List<DataRowView>();
            foreach (DataRowView sp in this.dgAvailablePaymentProfiles.SelectedItems)
            {
                selectedProfiles.Add(sp);
            }

            if (selectedProfiles.Count > 0)
            {
                (this.DataContext as ManagePaymentProfilesViewModel).DuplicateSelectedProfiles(selectedProfiles);
            }
        }

        /// <summary>
        /// Handles the QueryRowHeight event of the SfDataGrid control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="Syncfusion.UI.Xaml.Grid.QueryRowHeightEventArgs"/> instance containing the event data.</param>
        private void SfDataGrid_QueryRowHeight(object sender, Syncfusion.UI.Xaml.Grid.QueryRowHeightEventArgs e)
        {
        }
    }
}
