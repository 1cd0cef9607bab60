namespace Main.View
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using eBayAPIManager.ebaySvc;
    using Main.ViewModel;

    /// <summary>
    /// Interaction logic for ManageReturnPolicyProfilesView.xaml
    /// </summary>
    public partial class ManageReturnPolicyProfilesView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ManageReturnPolicyProfilesView" /> class.
        /// </summary>
        public ManageReturnPolicyProfilesView()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// "Delete selected profiles" clicked
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void DeleteSelectedProfilesClicked(object sender, RoutedEventArgs e)
        {
            // Every handler here returns early unless the DataContext is a
            // ManageReturnPolicyProfilesViewModel.
            ManageReturnPolicyProfilesViewModel rpp = this.DataContext as ManageReturnPolicyProfilesViewModel;
            if (rpp == null)
            {
                return;
            }

            List<DataRowView> selectedProfiles = new List<DataRowView>();
            // Each selected item must be a DataRowView, or the foreach cast throws
            // InvalidCastException.
            foreach (DataRowView sp in this.lbAvailableReturnPolicyProfiles.SelectedItems)
            {
                selectedProfiles.Add(sp);
            }

            // An empty selection does nothing, so DeleteSelectedProfiles is never called with an
            // empty list.
            if (selectedProfiles.Count > 0)
            {
                rpp.DeleteSelectedProfiles(selectedProfiles);
            }
        }

        /// <summary>
        /// Command for clicking Add Profile
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void AddProfileCommand_Click(object sender, RoutedEventArgs e)
        {
            ManageReturnPolicyProfilesViewModel fromrpp = this.DataContext as ManageReturnPolicyProfilesViewModel;

            if (fromrpp == null)
            {
                return;
            }

            // A site and a seller account must be selected
            if (string.IsNullOrWhiteSpace(fromrpp.SelectedSite) || fromrpp.SelectedSellerAccount == null)
            {
                // Unlike the payment view, a missing site or seller account returns silently
                // without setting an error message.
                return;
            }

            // SiteCodeType parsing is case-sensitive. Text that is neither a member name nor a
            // number throws ArgumentException.
            SiteCodeType site = (SiteCodeType)Enum.Parse(typeof(SiteCodeType), fromrpp.SelectedSite);

            AddReturnPolicyProfileViewModel arp = new AddReturnPolicyProfileViewModel();
            // "as string" turns a non-string UserID value into null instead of throwing.
            arp.AddProfile(site, fromrpp.SelectedSellerAccount["UserID"] as string);

            // show the Add Profile dialog
            AddReturnPolicyProfileDlg arpd = new AddReturnPolicyProfileDlg(arp);
            arpd.ShowDialog();
        }

        /// <summary>
        /// Command for clicking Edit Profile
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">Routed event args</param>
        private void EditProfileCommand_Click(object sender, RoutedEventArgs e)
        {
            // Edit reuses the add dialog through ShowAddProfileDlg. Handled keeps the click from
            // routing further.
            this.ShowAddProfileDlg();
            e.Handled = true;
        }

        /// <summary>
        /// Shows the add profile Dlg
        /// </summary>
        private void ShowAddProfileDlg()
        {
            ManageReturnPolicyProfilesViewModel fromRpp = this.DataContext as ManageReturnPolicyProfilesViewModel;

            if (fromRpp == null)
            {
                return;
            }

            // With no selected return-policy profile there is nothing to edit, so no dialog opens.
            if (fromRpp.SelectedReturnPolicyProfile == null)
            {
                return;
            }

            AddReturnPolicyProfileViewModel arp = new AddReturnPolicyProfileViewModel();
            arp.Initialize(fromRpp.SelectedReturnPolicyProfile);

            AddReturnPolicyProfileDlg arpd = new AddReturnPolicyProfileDlg(arp);
            arpd.ShowDialog();
        }

        /// <summary>
        /// Handles the MouseDoubleClick event of the lbAvailableReturnPolicyProfiles control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="MouseButtonEventArgs"/> instance containing the event data.</param>
        private void lbAvailableReturnPolicyProfiles_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            IInputElement hit = e.MouseDevice.DirectlyOver;
            // This grid is a WPF DataGrid, matching the DataGrid cast in the key handler, so the
            // hit test looks for DataGridCell rather than the Syncfusion GridCell. Only the
            // immediate logical Parent is tested.
            if (hit != null && hit is FrameworkElement && ((FrameworkElement)hit).Parent is DataGridCell)
            {
                this.ShowAddProfileDlg();
                e.Handled = true;
            }
        }

        /// <summary>
        /// Shows the active listings clicked.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void ShowActiveListingsClicked(object sender, RoutedEventArgs e)
        {
            object vm = this.DataContext;

            ManageReturnPolicyProfilesViewModel mrpp = vm as ManageReturnPolicyProfilesViewModel;
            if (mrpp == null)
            {
                return;
            }

            // The selection is copied before the task starts, so later selection changes do not
            // reach ShowActiveListings.
            List<DataRowView> selectedProfiles = new List<DataRowView>();
            foreach (DataRowView sp in this.lbAvailableReturnPolicyProfiles.SelectedItems)
            {
                selectedProfiles.Add(sp);
            }

            if (selectedProfiles.Count > 0)
            {
                // The listings are fetched on a thread-pool task, so the click returns
                // immediately.
                System.Threading.Tasks.Task.Factory.StartNew(() =>
                {
                    mrpp.ShowActiveListings(selectedProfiles);
                });
            }

            // Handled is set whether or not anything was selected.
            e.Handled = true;
        }

        /// <summary>
        /// Handles the PreviewKeyDown event of the lbAvailableReturnPolicyProfiles control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="KeyEventArgs"/> instance containing the event data.</param>
        private void lbAvailableReturnPolicyProfiles_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (this.DataContext as ManageReturnPolicyProfilesViewModel == null)
            {
                return;
            }

            // Handled is set in both branches, so the grid never processes Enter itself, with or
            // without a selected row.
            if (e.Key == Key.Return || e.Key == Key.Return)
            {
                // The cast assumes this handler is attached to a WPF DataGrid. Any other sender
                // would make the cast null and throw here.
                if ((sender as DataGrid).SelectedItem != null)
                {
                    this.ShowAddProfileDlg();

                    e.Handled = true;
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
            if (ViewHelper.UnloadViewIfRequired(this))
            {
                // The name string must match the grid's x:Name. UnregisterName throws
                // ArgumentException if it is not registered.
                this.UnregisterName("lbAvailableReturnPolicyProfiles");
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
            // This opens the same business-profiles tutorial as the payment profiles view.
            System.Diagnostics.Process.Start("https://www.youtube.com/watch?v=dTRrs8xpt2Q&t=58s");
        }

        /// <summary>
        /// Duplicates the selected profiles clicked.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void DuplicateSelectedProfilesClicked(object sender, RoutedEventArgs e)
        {
            if (this.DataContext as ManageReturnPolicyProfilesViewModel == null)
            {
                return;
            }

            List<DataRowView> selectedProfiles = new List<DataRowView>();
            foreach (DataRowView sp in this.lbAvailableReturnPolicyProfiles.SelectedItems)
            {
                selectedProfiles.Add(sp);
            }

            // The view model is called only when at least one profile is selected.
            if (selectedProfiles.Count > 0)
            {
                (this.DataContext as ManageReturnPolicyProfilesViewModel).DuplicateSelectedProfiles(selectedProfiles);
            }
        }
    }
}
