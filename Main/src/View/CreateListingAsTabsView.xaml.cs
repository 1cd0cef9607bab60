/*
 * Code-behind for the tabbed listing editor. Its handlers read the CreateListingViewModel from
 * DataContext and return quietly when it is absent. The button handlers act on the view model's
 * shipping-profile child: one drops the cost override and requests it again, and another resets
 * the override costs to the profile values. The scroll handler takes over mouse-wheel scrolling,
 * and Unloaded clears DataContext when ViewHelper allows it.
 */
using System.Windows.Controls;
using System.Windows;
using System.Windows.Input;
using Main.ViewModel;

namespace Main.View
{
    /// <summary>
    /// Interaction logic for CreateListingAsTabsView.xaml
    /// </summary>
    public partial class CreateListingAsTabsView : UserControl
    {
        public CreateListingAsTabsView()
        {
            InitializeComponent();
        }

        #region HELPER FUNCTION TO CUSTOMIZE LISTING EDITOR

        private void CustomizeEditorClick(object sender, RoutedEventArgs e)
        {
            // Only a Yes answer continues, and the preferences dialog opens modally only when
            // DataContext holds a CreateListingViewModel.
            if (MessageBox.Show("After customization, the Listing editor will need to restart. Any changes made to the current listing, if any, will be lost. Do you still want to proceed?", "Unsaved changed will be lost", MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.Yes)
            {
                CreateListingViewModel clvm = this.DataContext as CreateListingViewModel;

                if (clvm == null)
                {
                    return;
                }

                ManagePreferencesDlg dlg = new ManagePreferencesDlg(new ManagePreferencesViewModel());
                dlg.ShowDialog();
            }
        }

        #endregion
       
        private void ScrollViewer_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            ScrollViewer scv = sender as ScrollViewer;

            if (scv != null)
            {
                // Delta is positive when the wheel turns up, so subtracting it scrolls up: an
                // offset of 300 with a Delta of 120 becomes 180.
                scv.ScrollToVerticalOffset(scv.VerticalOffset - e.Delta);
                // Marking the preview event handled stops the wheel event from reaching nested
                // controls, so only this viewer scrolls.
                e.Handled = true;
            }
        }

        private void CancelOverrides_Click(object sender, RoutedEventArgs e)
        {
            CreateListingViewModel clvm = this.DataContext as CreateListingViewModel;

            if (clvm == null)
            {
                return;
            }

            SelectShippingProfileViewModel ssvm = clvm.SelectShippingProfileViewModelObj;
            // The current override object is dropped before GetShippingCostOverrideViewModel runs,
            // so that call starts with no override set.
            ssvm.ShippingCostOverrideViewModelObj = null;
            ssvm.GetShippingCostOverrideViewModel();

        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            if (!ViewHelper.UnloadViewIfRequired(this))
            {
                return;
            }

            this.DataContext = null;
        }

        private void ResetCostsToProfileValues_Click(object sender, RoutedEventArgs e)
        {
            CreateListingViewModel clvm = this.DataContext as CreateListingViewModel;

            if (clvm == null)
            {
                return;
            }

            ShippingCostOverrideViewModel scovm = clvm.SelectShippingProfileViewModelObj.ShippingCostOverrideViewModelObj;

            if (scovm == null)
            {
                return;
            }

            scovm.ResetCostsToProfileValues();
        }
    }
}
