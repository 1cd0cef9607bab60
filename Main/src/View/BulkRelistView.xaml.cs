/*
 * Relist grid view that opens the two bulk dialogs against the BulkRelistViewModel in its
 * DataContext. A confirmed bulk change dialog passes its filled view model to
 * ApplyBulkChangesCommand, and a cancelled one runs that model's CloseCommand. A confirmed title
 * dialog prefixes every listing marked ListIt on a worker task, with the UI disabled and progress
 * shown meanwhile.
 */
using System.Windows;
using System.Windows.Controls;
using Common;
using Main.DataObject;
using Main.ViewModel;
using System;
using System.Threading.Tasks;

namespace Main.View
{
    public partial class BulkRelistView : UserControl
    {
        public BulkRelistView()
        {
            InitializeComponent();
        }

        private void BulkChangeCommand_Click(object sender, RoutedEventArgs e)
        {
            ShowBulkEditActiveListingsDlg(DataContext as BulkRelistViewModel);
        }

        /// <summary>
        /// Returns without doing anything when DataContext is not a BulkRelistViewModel. The one
        /// BulkChangeViewModel instance goes to the dialog and then to the command, so the command
        /// sees the user's entries, including IsSavingChanges.
        /// </summary>
        private static void ShowBulkEditActiveListingsDlg(BulkRelistViewModel brvm)
        {
            if (brvm == null)
                return;

            BulkChangeViewModel bcvm = new BulkChangeViewModel();
            var dlg = new BulkChangeDlg(bcvm);
            if (dlg.ShowDialog() == true)
            {
                brvm.ApplyBulkChangesCommand.Execute(bcvm);
            }
            else
            {
                bcvm.CloseCommand.Execute(null);
            }
        }

        private void BulkChangeTitleCommand_Click(object sender, RoutedEventArgs e)
        {
            var brvm = DataContext as BulkRelistViewModel;
            if (brvm == null)
                return;

            var bctvm = new BulkChangeTitleViewModel();
            var dlg = new BulkChangeTitleDlg(bctvm);
            // Cancel, or closing the window without OK, returns here, so no listing changes.
            if (dlg.ShowDialog() != true)
                return;

            // The handler returns before the loop finishes, and the finally block re-enables the
            // UI even if the loop throws.
            Task.Run(() =>
            {
                brvm.IsUIEnabled = false;
                int i = 0;
                var lastUpdateTime = DateTime.UtcNow;
                try
                {
                    foreach (var l in brvm.AvailableListings)
                    {
                        if (l.ListIt)
                        {
                            // For example, prefix " NEW " and title "Lamp" give "NEW Lamp", and
                            // running the command twice adds the prefix a second time.
                            l.ProductTitle = dlg.PrefixTitleWith.Trim() + " " + l.ProductTitle;
                            i++;
                            // Progress is posted only after more than one second has passed since
                            // the last post, not once per listing. The count includes only
                            // listings marked ListIt.
                            if ((DateTime.UtcNow - lastUpdateTime).TotalSeconds > 1)
                            {
                                brvm.Message = new InfoMessageType("Updating title: " + i.ToString());
                                lastUpdateTime = DateTime.UtcNow;
                            }
                        }
                    }
                }
                finally
                {
                    // Clears the last progress text whether the loop finished or threw.
                    brvm.Message = null;
                    brvm.IsUIEnabled = true;
                }
            });
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            if (ViewHelper.UnloadViewIfRequired(this))
            {
                this.UnregisterName(nameof(dgListings));
                e.Handled = true;
            }
        }
    }
}
